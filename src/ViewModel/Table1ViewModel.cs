/*
 * Exposes the recording settings held in an IXDAZOData object as bindable WPF properties, and
 * writes each user change back into the matching block of that object through SetCnvData.
 * Construction builds a Table1Model around the data and creates the warning, channel and scaling
 * child view models and the two interval lists. SetToControl then copies the stored table values
 * into the properties, so the setters run once with loaded data. Item-change events from the child
 * collections recompute validity flags, change flags and the interval check. The IDataErrorInfo
 * indexer merges the model's per-property errors into AllPropertiesValid, and a one-second
 * DispatcherTimer refreshes the clock text and the remaining recording time estimate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXDAZO.Model;
using IXDAZO.Helper;
using System.Collections;
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows.Input;
using IXDAZO.Func;
using System.Windows;

namespace IXDAZO.ViewModel
{
    /// <summary>
    /// Validation comes from Table1Model: both IDataErrorInfo members pass the request on to the
    /// model's own implementation, and the explicit indexer also records each outcome so
    /// AllPropertiesValid can be derived from them.
    /// </summary>
    class Table1ViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Holds the interval selections, the validity checks and the text-valued settings; several
        /// properties below have no field of their own and read and write through this model
        /// instead.
        /// </summary>
        private IXDAZO.Model.Table1Model _table1Model;
        private DispatcherTimer _timer;
        /// <summary>
        /// The same IXDAZOData instance the model holds. InitControlData assigns it before any
        /// child view model is built, because each child receives it in its constructor.
        /// </summary>
        private IXDAZO.Model.IXDAZOData _td;
        /// <summary>
        /// Read once when the object is created, so a later change to the setting does not alter
        /// how many channel rows the remaining-time count walks.
        /// </summary>
        private int _defChCount = IXDAZO.Properties.Settings.Default.ChCount;
        private Hashtable _recIntervalHTbl = new Hashtable();

        /// <summary>
        /// The order matters: InitControlData needs the model to reach the data, and SetToControl
        /// needs the child view models and interval lists that InitControlData creates. Passing
        /// true lets SetToControl show its message about a zero start time.
        /// </summary>
        public Table1ViewModel(IXDAZOData tdData)
        {
            this._table1Model = new Table1Model(tdData);
            this.InitControlData();
            this.SetToControl(true);
        }

        private void InitControlData()
        {
            // Only these two names start in the list, and both start as invalid, so
            // ValidateProperties cannot make AllPropertiesValid true until the IDataErrorInfo
            // indexer has reported both without an error.
            this.validProperties = new Dictionary<string, bool>();
            this.validProperties.Add("RecAutoKeyLockToTimeStr", false);
            this.validProperties.Add("PreheatTimeStr", false);

            // Copies the view model's current flags into the model before anything is loaded, so
            // the model's checks on the auto key lock time and the preheat time see a defined flag
            // from the start.
            this._table1Model.RecAutoKeyLockEnum = this.RecAutoKeyLockEnum;
            this._table1Model.RecPreheatEnum = this.RecPreheatEnum;

            this._td = this._table1Model.tdData;
            this.InitWarnSettingsTable();
            this.InitBodySettingsTable();
            this.InitScaleSettingsTable();
            this.InitStartTimeData();
            this.InitEndTrggerChItems();

            // SetInitInterval matches against the rows that InitIntervalTabels appends, so the
            // lists must be filled before the selection is made.
            this.InitIntervalTabels();
            this.InitTimerInfo();
            this.SetInitInterval();
        }

        private void InitTimerInfo()
        {
            // Each tick calls timer_Tick, which rewrites CurrentTime and AvailableRecTime once a
            // second.
            this._timer = new DispatcherTimer(DispatcherPriority.Normal);
            this._timer.Interval = new TimeSpan(0, 0, 1);
            this._timer.Tick += new EventHandler(timer_Tick);
            this._timer.Start();
        }

        // 表示する重視のタブ
        private int _selectTabIndex;
        public int SelectTabIndex
        {
            get { return _selectTabIndex; }
            set
            {
                if (this._selectTabIndex != value)
                {
                    this._selectTabIndex = value;
                    OnPropertyChanged("SelectTabIndex");
                }
            }
        }

        // MCR4Vの機種
        private MCR4VKindEnum _kindEnum;
        public MCR4VKindEnum KindEnum
        {
            get { return _kindEnum; }
            set
            {
                if (this._kindEnum != value)
                {
                    this._kindEnum = value;
                    OnPropertyChanged("KindEnum");
                }
            }
        }

        // 記録開始への時間
        private DateTime _recStartTime;
        public DateTime RecStartTime 
        {
            get { return _recStartTime; }
            set
            {
                // Like the other setters here, the block is written only when the value differs
                // from the field, so assigning the same value again neither converts nor notifies.
                if (this._recStartTime != value)
                {
                    this._recStartTime = value;
                    // The DateTime is handed to the start time block for conversion; SetToControl
                    // reads that block back through MyCommonUty.ChgTimeSRToDateTime.
                    this._td.recStartTimeBlock.SetCnvData(value);
                    OnPropertyChanged("RecStartTime");
                }
            }
        }
        
        // MCR4V本体の現在時刻
        private string _currentTime;
        public string CurrentTime
        {
            get { return _currentTime; }
            set
            {
                if (this._currentTime != value)
                {
                    this._currentTime = value;
                    OnPropertyChanged("CurrentTime");
                }
            }
        }

        // 残りメモリ表示の可否
        private bool _displayRemainDataFlag;
        /// <summary>
        /// Set true only while the body reports recording in progress, and false whenever an
        /// estimate is actually computed in MakeAvailableRecTimeStr.
        /// </summary>
        public bool DisplayRemainDataFlag
        {
            get { return _displayRemainDataFlag; }
            set
            {
                if (this._displayRemainDataFlag != value)
                {
                    this._displayRemainDataFlag = value;
                    OnPropertyChanged("DisplayRemainDataFlag");
                }
            }
        }

        // 残りの記録時間
        private string _availableRecTime;
        public string AvailableRecTime 
        {
            get { return _availableRecTime; }
            set
            {
                if (this._availableRecTime != value)
                {
                    this._availableRecTime = value;
                    OnPropertyChanged("AvailableRecTime");
                }
            }
        }

        private string _recStartToTime;
        public string RecStartToTime 
        {
            get { return _recStartToTime; }
            set
            {
                if (this._recStartToTime != value)
                {
                    this._recStartToTime = value;
                    // The text is passed on as typed; SetToControl fills it from the block's
                    // tableData as a plain number string.
                    this._td.recStartToTimeBlock.SetCnvData(value);
                    OnPropertyChanged("RecStartToTime");
                }
            }
        }

        // サンプリングインターバル
        private ObservableNotifiableCollection<RecIntervalViewModel> _recIntervalTables;
        public ObservableNotifiableCollection<RecIntervalViewModel> RecIntervalTables
        {
            get { return _recIntervalTables; }
            set
            {
                if (this._recIntervalTables != value)
                {
                    this._recIntervalTables = value;
                    OnPropertyChanged("RecIntervalTables");
                }
            }
        }

        private int _selectedRecIntervalIndex;
        public int SelectedRecIntervalIndex
        {
            get { return _selectedRecIntervalIndex; }
            set
            {
                if (this._selectedRecIntervalIndex != value)
                {
                    this._selectedRecIntervalIndex = value;
                    OnPropertyChanged("SelectedRecIntervalIndex");
                }
            }
        }

        public RecIntervalViewModel SelectedRecInterval
        {
            get
            {
                // No backing field: the selected V row lives in the model, where other code such
                // as the interval check reads it.
                return this._table1Model.SelectedRecInterval;
            }
            set
            {
                if (this._table1Model.SelectedRecInterval != value)
                {
                    // A null value is not stored, but the notification below still runs, so the
                    // binding re-reads the model's unchanged row. The visible flag is the negation
                    // of ImpValidInterval for the newly selected row.
                    if (value != null)
                    {
                        this._table1Model.SelectedRecInterval = value;
                        this.RecIntervalValidateVisible = !this._table1Model.ImpValidInterval(this._table1Model.SelectedRecInterval.RecIntervalBlock);
                    }
                    OnPropertyChanged("SelectedRecInterval");
                }
            }
        }

        private ObservableNotifiableCollection<RecIntervalViewModel> _recIntervalTCTables;
        public ObservableNotifiableCollection<RecIntervalViewModel> RecIntervalTCTables
        {
            get { return _recIntervalTCTables; }
            set
            {
                if (this._recIntervalTCTables != value)
                {
                    this._recIntervalTCTables = value;
                    OnPropertyChanged("RecIntervalTCTables");
                }
            }
        }

        private int _selectedRecIntervalTCIndex;
        public int SelectedRecIntervalTCIndex
        {
            get { return _selectedRecIntervalTCIndex; }
            set
            {
                if (this._selectedRecIntervalTCIndex != value)
                {
                    this._selectedRecIntervalTCIndex = value;
                    OnPropertyChanged("SelectedRecIntervalTCIndex");
                }
            }
        }

        public RecIntervalViewModel SelectedRecIntervalTC
        {
            get
            {
                // Same pattern as the V selection, but without an interval check: TC rows never
                // update RecIntervalValidateVisible.
                return this._table1Model.SelectedRecIntervalTC;
            }
            set
            {
                if (this._table1Model.SelectedRecIntervalTC != value)
                {
                    if (value != null)
                    {
                        this._table1Model.SelectedRecIntervalTC = value;
                    }
                    OnPropertyChanged("SelectedRecIntervalTC");
                }
            }
        }

        // 平均サンプリングインターバルはTCではサポートされていない
        private ObservableNotifiableCollection<RecIntervalViewModel> _recAvrIntervalTables;
        public ObservableNotifiableCollection<RecIntervalViewModel> RecAvrIntervalTables
        {
            get { return _recAvrIntervalTables; }
            set
            {
                if (this._recAvrIntervalTables != value)
                {
                    this._recAvrIntervalTables = value;
                    OnPropertyChanged("RecAvrIntervalTables");
                }
            }
        }

        // 記録開始方式
        private RecStartKindEnum _recStartKindEnum;
        public RecStartKindEnum RecStartKindEnum
        {
            get { return _recStartKindEnum; }
            set
            {
                if (this._recStartKindEnum != value)
                {
                    this._recStartKindEnum = value;
                    this._td.recStartKindBlock.SetCnvData(value);
                    // Changing the start kind also writes the current start time again, so the
                    // time block holds _recStartTime after every kind change even when the time
                    // itself stayed the same.
                    this._td.recStartTimeBlock.SetCnvData(this._recStartTime);
                    OnPropertyChanged("RecStartKindEnum");
                }
            }
        }

        // 記録方式
        private RecModeEnum _recModeEnum;
        public RecModeEnum RecModeEnum
        {
            get { return _recModeEnum; }
            set
            {
                if (this._recModeEnum != value)
                {
                    this._recModeEnum = value;
                    this._td.recModeBlock.SetCnvData(value);
                    OnPropertyChanged("RecModeEnum");
                }
            }
        }

        // Vの瞬時値・平均値区分
        private RecVKind_InstOrAvr_Enum _recVKind_InstOrAvrEnum;
        public RecVKind_InstOrAvr_Enum RecVKind_InstOrAvrEnum
        {
            get { return _recVKind_InstOrAvrEnum; }
            set
            {
                if (this._recVKind_InstOrAvrEnum != value)
                {
                    this._recVKind_InstOrAvrEnum = value;

                    // The chosen kind goes to the InstOrAvr block first; the Avr block then gets L
                    // or H depending on the kind, as the switch below decides.
                    this._td.recVKindBlock_InstOrAvr.SetCnvData(value);

                    RecVKind_Avr_Enum avr_enum = RecVKind_Avr_Enum.L;

                    switch (value)
                    {
                        case RecVKind_InstOrAvr_Enum.Syunji:
                            avr_enum = RecVKind_Avr_Enum.L;
                            break;
                        case RecVKind_InstOrAvr_Enum.Heikin:
                            avr_enum = RecVKind_Avr_Enum.L;
                            break;
                        // Only a value other than Syunji or Heikin (that is, Heikin_Fine) sets Avr to
                        // H. Syunji and Heikin both write L. SetRecVKindInstOrAvrEnum depends on
                        // this pairing to restore the enum.
                        default:
                            avr_enum = RecVKind_Avr_Enum.H;
                            break;
                    }

                    this._td.recVKindBlock_Avr.SetCnvData(avr_enum);

                    // The validity flags of the V rows are recomputed only while the detail start
                    // setting is ON. The extra notification for SelectedRecInterval makes bindings
                    // re-read the selection after the change.
                    if (this._table1Model.StartDetailSettingsEnum == RecCommonFlagEnum.ON)
                    {
                        this.SetIntervalTable();
                    }
                    OnPropertyChanged("RecVKind_InstOrAvrEnum");
                    OnPropertyChanged("SelectedRecInterval");
                }
            }
        }

        // TCの瞬時値・平均値区分
        private RecVKind_InstOrAvr_Enum _recTCKind_InstOrAvrEnum;
        public RecVKind_InstOrAvr_Enum RecTCKind_InstOrAvrEnum
        {
            get { return _recTCKind_InstOrAvrEnum; }
            set
            {
                if (this._recTCKind_InstOrAvrEnum != value)
                {
                    this._recTCKind_InstOrAvrEnum = value;
                    // Writes into the same recVKindBlock_InstOrAvr block as the V setter, so
                    // whichever of the two changes last decides the stored value; unlike the V
                    // setter it leaves recVKindBlock_Avr untouched.
                    this._td.recVKindBlock_InstOrAvr.SetCnvData(value);
                    OnPropertyChanged("RecTCKind_InstOrAvrEnum");
                }
            }
        }

        // 同期/非同期区分
        private RecVKind_SyncOrASync_Enum _recVKind_SyncEnum;
        public RecVKind_SyncOrASync_Enum RecVKind_SyncEnum
        {
            get { return _recVKind_SyncEnum; }
            set
            {
                if (this._recVKind_SyncEnum != value)
                {
                    this._recVKind_SyncEnum = value;
                    this._td.recVKindBlock_Sync.SetCnvData(value);
                    OnPropertyChanged("RecVKind_SyncEnum");
                }
            }
        }

        // 外部同期親機/子機区分
        private RecVKind_MasterOrSlave_Enum _recVKind_MasterOrSlaveEnum;
        public RecVKind_MasterOrSlave_Enum RecVKind_MasterOrSlaveEnum
        {
            get { return _recVKind_MasterOrSlaveEnum; }
            set
            {
                if (this._recVKind_MasterOrSlaveEnum != value)
                {
                    this._recVKind_MasterOrSlaveEnum = value;
                    this._td.recVKindBlock_MasterOrSlave.SetCnvData(value);
                    OnPropertyChanged("RecVKind_MasterOrSlaveEnum");
                }
            }
        }

        // プリヒーテング機能
        private RecCommonFlagEnum _recPreheatEnum;
        public RecCommonFlagEnum RecPreheatEnum
        {
            get { return _recPreheatEnum; }
            set
            {
                if (this._recPreheatEnum != value)
                {
                    this._recPreheatEnum = value;
                    // The model's copy is updated before notifying; PreheatTimeStr is raised as
                    // well so its binding re-reads the time and its error text after the flag
                    // changes.
                    this._table1Model.RecPreheatEnum = value;
                    this._td.recPreheatBlock.SetCnvData(value);
                    OnPropertyChanged("RecPreheatEnum");
                    OnPropertyChanged("PreheatTimeStr");
                }
            }
        }

        // プリヒーテング時間
        public string PreheatTimeStr
        {
            // The text lives in the model, whose IDataErrorInfo indexer produces its error; the
            // setter forwards the same text to recPreheatTimeBlock whether or not that error is
            // empty.
            get { return this._table1Model.PreheatTimeStr; }
            set
            {
                if (this._table1Model.PreheatTimeStr != value)
                {
                    this._table1Model.PreheatTimeStr = value;
                    this._td.recPreheatTimeBlock.SetCnvData(value);
                    OnPropertyChanged("PreheatTimeStr");
                }
            }
        }

        // トリガーモード
        private RecCommonFlagEnum _recEndTriggerFlagEnum;
        public RecCommonFlagEnum RecEndTriggerFlagEnum
        {
            get { return _recEndTriggerFlagEnum; }
            set
            {
                if (this._recEndTriggerFlagEnum != value)
                {
                    this._recEndTriggerFlagEnum = value;
                    this._td.recEndTriggerBlock_Flag.SetCnvData(value);
                    // After the model's flag changes, the end time and threshold are announced
                    // too, so their bindings fetch their values and error texts again.
                    this._table1Model.RecEndTrigger_Flag = value;
                    OnPropertyChanged("RecEndTriggerFlagEnum");
                    OnPropertyChanged("RecEndTrigger_EndToTimeStr");
                    OnPropertyChanged("RecEndTrigger_VoltLevelStr");
                }
            }
        }

        // トリガーCh
        // リストのインデックスは1から64
        private RecEndTriggerChEnum _recEndTriggerChEnum;
        public RecEndTriggerChEnum RecEndTriggerChEnum
        {
            get { return _recEndTriggerChEnum; }
            set
            {
                if (this._recEndTriggerChEnum != value)
                {
                    this._recEndTriggerChEnum = value;
                    this._td.recEndTriggerBlock_Ch.SetCnvData(value);
                    OnPropertyChanged("RecEndTriggerChEnum");
                }
            }
        }
                
        // トリガー状態
        private RecEndTrigger_Slope_Enum _recEndTrigger_SlopeEnum;
        public RecEndTrigger_Slope_Enum RecEndTrigger_SlopeEnum
        {
            get { return _recEndTrigger_SlopeEnum; }
            set
            {
                if (this._recEndTrigger_SlopeEnum != value)
                {
                    this._recEndTrigger_SlopeEnum = value;
                    this._td.recEndTriggerBlock_Slope.SetCnvData(value);
                    OnPropertyChanged("RecEndTrigger_SlopeEnum");
                }
            }
        }

        // トリガー後記録時間
        public string RecEndTrigger_EndToTimeStr
        {
            get
            {
                return this._table1Model.RecEndTrigger_EndToTimeStr;
            }
            set
            {
                if (this._table1Model.RecEndTrigger_EndToTimeStr != value)
                {
                    this._table1Model.RecEndTrigger_EndToTimeStr = value;
                    // setTime starts at zero and is filled by IsAdjustTimeUnit. The uint division
                    // by 1000 drops the remainder, so 90,500 ms is stored as 90 and 999 ms as 0.
                    uint setTime = 0;

                    // The visible flag is the result from IsAdjustTimeUnit for the new string,
                    // checked in the currently selected unit. Only a valid time, in ms, is stored
                    // in seconds, the unit of the table; an invalid one leaves the table as it was.
                    this.RecEndTriggerEndToTime_ValidateVisible =
                    MyUty.IsAdjustTimeUnit(this.RecEndTrigger_EndToTimeStr,
                                           this.RetEndTriggerTimeUnitFromIndex(this.RecEndTrigger_TimeUnitIndex),
                                           ref setTime);
                    if (!this.RecEndTriggerEndToTime_ValidateVisible)
                    {
                        this._td.recEndTriggerBlock_EndToTime.tableData = setTime / 1000;
                    }

                    OnPropertyChanged("RecEndTrigger_EndToTimeStr");
                }
            }
        }

        private string RetEndTriggerTimeUnitFromIndex(RecEndTrigger_Unit_Enum index)
        {
            // Maps the unit enum to the resource string that the MyUty helpers compare against.
            // Any value other than sec, min or hour falls back to the seconds string.
            if (index == RecEndTrigger_Unit_Enum.sec)
            {
                return IXDAZO.Properties.Resources.TimeSec;
            }
            else if (index == RecEndTrigger_Unit_Enum.min)
            {
                return IXDAZO.Properties.Resources.TimeMin;
            }
            else if (index == RecEndTrigger_Unit_Enum.hour)
            {
                return IXDAZO.Properties.Resources.TimeHour;
            }
            else
            {
                return IXDAZO.Properties.Resources.TimeSec;
            }
        }

        public RecEndTrigger_Unit_Enum RecEndTrigger_TimeUnitIndex
        {
            get { return this._table1Model.RecEndTrigger_TimeUnitIndex; }
            set
            {
                if (this._table1Model.RecEndTrigger_TimeUnitIndex != value)
                {
                    // The time string is converted only when it exists; without it only the model
                    // unit is set. The model unit is set before the converted string is assigned,
                    // because that setter validates the string against the new unit.
                    if (this.RecEndTrigger_EndToTimeStr != null)
                    {
                        // The old unit is captured before the model changes; once the model is set
                        // it reports only the new unit. If strAfter differs from the current text,
                        // the string setter then replaces the validate flag with its own
                        // IsAdjustTimeUnit result; if it is equal, the setter does nothing and the
                        // flag from SetChangedUnitStr stays.
                        string before_index = RetEndTriggerTimeUnitFromIndex(this._table1Model.RecEndTrigger_TimeUnitIndex);
                        string after_index = RetEndTriggerTimeUnitFromIndex(value);
                        string strAfter;
                        this.RecEndTriggerEndToTime_ValidateVisible =
                            MyUty.SetChangedUnitStr(before_index, after_index,
                                                    this.RecEndTrigger_EndToTimeStr, out strAfter);
                        this._table1Model.RecEndTrigger_TimeUnitIndex = value;
                        this.RecEndTrigger_EndToTimeStr = strAfter;
                    }
                    else
                    {
                        this._table1Model.RecEndTrigger_TimeUnitIndex = value;
                    }
                    OnPropertyChanged("RecEndTrigger_TimeUnitIndex");
                }
            }
        }

        // トリガー後記録時間の入力チェック用
        private bool _recEndTriggerEndToTime_ValidateVisible;
        public bool RecEndTriggerEndToTime_ValidateVisible
        {
            get { return _recEndTriggerEndToTime_ValidateVisible; }
            set
            {
                if (this._recEndTriggerEndToTime_ValidateVisible != value)
                {
                    this._recEndTriggerEndToTime_ValidateVisible = value;
                    OnPropertyChanged("RecEndTriggerEndToTime_ValidateVisible");
                }
            }
        }

        // トリガー閾値
        public string RecEndTrigger_VoltLevelStr
        {
            get
            {
                return this._table1Model.RecEndTrigger_VoltLevelStr;
            }
            set
            {
                if (this._table1Model.RecEndTrigger_VoltLevelStr != value)
                {
                    this._table1Model.RecEndTrigger_VoltLevelStr = value;
                    // The text goes to the block as typed, valid or not; any error text for it
                    // comes from the model through the IDataErrorInfo indexer below.
                    this._td.recEndTriggerBlock_VoltLevel.SetCnvData(value, 2);

                    OnPropertyChanged("RecEndTrigger_VoltLevelStr");
                }
            }
        }

        // トリガー閾値の表現用単位の突き合わせ
        private string SetChangedUnitVoltLevelStr(RecEndTrigger_VoltLevelIndex_Enum index_before,
                                                  RecEndTrigger_VoltLevelIndex_Enum index_after)
        {
            // Rescales the current threshold text between μV, mV and V, formatting with 3 decimals
            // for the mV and V targets and none for μV. For example "1500" from μV to mV becomes
            // 1.5, shown as "1.500"; "2.5" from mV to μV becomes "2500". With equal units no
            // branch runs, round_num stays 0, and "1.7" in V comes back as "2". Parsing and
            // formatting follow the current culture, and text that TryParse cannot read returns
            // "0".
            double dVoltLevel = 0.0;
            int round_num = 0;

            if (double.TryParse(this.RecEndTrigger_VoltLevelStr, out dVoltLevel))
            {
                if (index_before == RecEndTrigger_VoltLevelIndex_Enum.μV)
                {
                    if (index_after == RecEndTrigger_VoltLevelIndex_Enum.mV)
                    {
                        dVoltLevel = dVoltLevel / Math.Pow(10, 3);
                        round_num = 3;
                    }
                    else if (index_after == RecEndTrigger_VoltLevelIndex_Enum.V)
                    {
                        dVoltLevel = dVoltLevel / Math.Pow(10, 6);
                        round_num = 3;
                    }
                }
                else if (index_before == RecEndTrigger_VoltLevelIndex_Enum.mV)
                {
                    if (index_after == RecEndTrigger_VoltLevelIndex_Enum.μV)
                    {
                        dVoltLevel = dVoltLevel * Math.Pow(10, 3);
                        round_num = 0;
                    }
                    else if (index_after == RecEndTrigger_VoltLevelIndex_Enum.V)
                    {
                        dVoltLevel = dVoltLevel / Math.Pow(10, 3);
                        round_num = 3;
                    }
                }
                else if (index_before == RecEndTrigger_VoltLevelIndex_Enum.V)
                {
                    if (index_after == RecEndTrigger_VoltLevelIndex_Enum.mV)
                    {
                        dVoltLevel = dVoltLevel * Math.Pow(10, 3);
                        round_num = 3;
                    }
                    else if (index_after == RecEndTrigger_VoltLevelIndex_Enum.μV)
                    {
                        dVoltLevel = dVoltLevel * Math.Pow(10, 6);
                        round_num = 0;
                    }
                }

                string formatString = "{0:f" + round_num.ToString() + "}";
                return string.Format(formatString, dVoltLevel);
            }
            return "0";
        }

        // 本体キーロックフラグ
        private RecCommonFlagEnum _recKeyLockEnum;
        public RecCommonFlagEnum RecKeyLockEnum
        {
            get { return _recKeyLockEnum; }
            set
            {
                if (this._recKeyLockEnum != value)
                {
                    this._recKeyLockEnum = value;
                    // The model keeps its own copy of the flag alongside the block, as it does for
                    // the preheat and auto key lock flags.
                    this._table1Model.RecKeyLockEnum = value;
                    this._td.recKeyLockBlock.SetCnvData(value);
                    OnPropertyChanged("RecKeyLockEnum");
                }
            }
        }

        // 自動キーロック機能
        private RecCommonFlagEnum _recAutoKeyLockEnum;
        public RecCommonFlagEnum RecAutoKeyLockEnum
        {
            get { return _recAutoKeyLockEnum; }
            set
            {
                if (this._recAutoKeyLockEnum != value)
                {
                    this._recAutoKeyLockEnum = value;
                    // The model copy changes first; raising RecAutoKeyLockToTimeStr then makes the
                    // time's binding re-read its value and error under the new flag.
                    this._table1Model.RecAutoKeyLockEnum = value;
                    this._td.recAutoKeyLockBlock.SetCnvData(value);
                    OnPropertyChanged("RecAutoKeyLockEnum");
                    OnPropertyChanged("RecAutoKeyLockToTimeStr");
                }
            }
        }

        // 自動キーロック時間
        public string RecAutoKeyLockToTimeStr
        {
            get { return this._table1Model.RecAutoKeyLockToTimeStr; }
            set
            {
                if (this._table1Model.RecAutoKeyLockToTimeStr != value)
                {
                    this._table1Model.RecAutoKeyLockToTimeStr = value;
                    this._td.recAutoKeyLockToTimeBlock.SetCnvData(value);
                    OnPropertyChanged("RecAutoKeyLockToTimeStr");
                }
            }
        }

        // 警告機能設定のデータコンテキスト用ビュー
        private WarnAllSettingsInfoViewModel _warnSettingsTable;
        public WarnAllSettingsInfoViewModel WarnSettingsTable
        {
            get { return _warnSettingsTable; }
            set
            {
                if (this._warnSettingsTable != value)
                {
                    this._warnSettingsTable = value;
                    OnPropertyChanged("WarnSettingsTable");
                }
            }
        }

        // 記録信号設定のデータコンテキスト用ビュー
        private ChAllSettingsInfoViewModel _chSettingsTable;
        public ChAllSettingsInfoViewModel ChSettingsTable
        {
            get { return this._chSettingsTable; }
            set
            {
                if (this._chSettingsTable != value)
                {
                    this._chSettingsTable = value;
                    OnPropertyChanged("ChSettingsTable");
                }
            }
        }

        // スケーリング設定の表示のデータコンテキスト用ビュー
        private ScaleAllSettingsViewModel _scaleAllSettingsVM;
        public ScaleAllSettingsViewModel ScaleAllSettingsVM
        {
            get { return this._scaleAllSettingsVM; }
            set
            {
                if (this._scaleAllSettingsVM != value)
                {
                    this._scaleAllSettingsVM = value;
                    OnPropertyChanged("ScaleAllSettingsVM");
                }
            }
        }

        // 高速記録設定節目に対する、記録信号設定内の設定行のタブの制御用プロパティ
        public RecCommonFlagEnum StartDetailSettingsEnum
        {
            get { return this._table1Model.StartDetailSettingsEnum; }
            set
            {
                // Only a real change recomputes the V interval flags and pushes the value into
                // every channel row. The two notifications after the if run on every assignment,
                // even one that repeats the current value.
                if (this._table1Model.StartDetailSettingsEnum != value)
                {
                    this._table1Model.StartDetailSettingsEnum = value;
                    this.SetIntervalTable();
                    this.SetBodyChSettingsVM_StartDetail(value);
                }
                OnPropertyChanged("StartDetailSettingsEnum");
                OnPropertyChanged("SelectedRecInterval");
            }
        }
        private void SetBodyChSettingsVM_StartDetail(RecCommonFlagEnum value)
        {
           // Gives each channel row the new detail start value before calling its SetDetailStart,
           // so that method runs with the value already set. It walks _chSettingsTable, the
           // instance current at the time of the call.
           bool first = false;
            foreach (ChSettingsInfoViewModel ch in this._chSettingsTable)
            {
                ch.StartDetailSettingsEnum = value;
                ch.SetDetailStart();
                if (!first)
                {
                    if (!ch.IsCanUsedAutoRange())
                    {
                        first = true;
                    }
                }
            }
        }

        // 周波数フィルタ機能値
        public RecCommonFlagEnum RecFreqFilterEnum
        {
            get { return this._table1Model.RecFreqFilterEnum; }
            set
            {
                if (this._table1Model.RecFreqFilterEnum != value)
                {
                    // A selected V interval is required here, since the check reads
                    // SelectedRecInterval.RecIntervalBlock directly. The model's flag changes
                    // before ImpValidInterval runs, so the check reads the model in its new state.
                    this._table1Model.RecFreqFilterEnum = value;

                    // 右上のサンプリングインターバル欄
                    this.RecIntervalValidateVisible = !this._table1Model.ImpValidInterval(this._table1Model.SelectedRecInterval.RecIntervalBlock);

                    if (this._table1Model.StartDetailSettingsEnum == RecCommonFlagEnum.ON)
                    {
                        this.SetIntervalTable();
                    }
                    OnPropertyChanged("RecFreqFilterEnum");
                    OnPropertyChanged("SelectedRecInterval");
                    OnPropertyChanged("SelectedRecIntervalIndex");
                }
            }
        }

        // Tabal1View画面の「記録設定」の全プロパティの有効性状態
        // A.クラスはプロパティ変更通知を通知するイベントを持っている。
        // イベントを実行するメソッドでラップして、通知タイミングを制御できる
        private bool _allPropertiesValid = true;
        /// <summary>
        /// Written by ValidateProperties and by the channel item handler; the setter only notifies
        /// on a real change.
        /// </summary>
        public bool AllPropertiesValid
        {
            get { return this._allPropertiesValid; }
            set
            {
                if (this._allPropertiesValid != value)
                {
                    this._allPropertiesValid = value;
                    OnPropertyChanged("AllPropertiesValid");
                }
            }
        }

        // 警告設定グループのプロパティのの有効性状態
        private bool _warnSettingsInfoErrPropertiesValid = true;
        public bool WarnSettingsInfoErrPropertiesValid
        {
            get { return this._warnSettingsInfoErrPropertiesValid; }
            set
            {
                if (this._warnSettingsInfoErrPropertiesValid != value)
                {
                    this._warnSettingsInfoErrPropertiesValid = value;
                    OnPropertyChanged("WarnSettingsInfoErrPropertiesValid");
                    // Every real change reruns ApplyBtnValidate, which combines this flag with the
                    // scaling flag to decide ApplyBtnValid.
                    ApplyBtnValidate();
                }
            }
        }
        
        // 本体記録CH設定グループのプロパティのの有効性状態
        private bool _bodyChProperties = true;

        // サンプリングインターバルのプロパティの有効性状態
        private bool _recIntervalProperties = true;
        public bool RecIntervalPropertiesValid
        {
            get { return this._recIntervalProperties; }
            set
            {
                if (this._recIntervalProperties != value)
                {
                    this._recIntervalProperties = value;
                    OnPropertyChanged("RecIntervalPropertiesValid");
                }
            }
        }

        private bool _scaleSettingsInfoPropertiesValid = true;
        // スケーリング設定のプロパティの有効性状態
        public bool ScaleSettingsInfoPropertiesValid
        {
            get { return this._scaleSettingsInfoPropertiesValid; }
            set
            {
                if (this._scaleSettingsInfoPropertiesValid != value)
                {
                    this._scaleSettingsInfoPropertiesValid = value;
                    OnPropertyChanged("ScaleSettingsInfoPropertiesValid");
                    // Same as the warning flag: the apply button is re-derived whenever this one
                    // actually changes.
                    ApplyBtnValidate();
                }
            }
        }

        private bool _applybtn_valid = true;
        public bool ApplyBtnValid
        {
            get { return this._applybtn_valid; }
            set
            {
                if (this._applybtn_valid != value)
                {
                    this._applybtn_valid = value;
                    OnPropertyChanged("ApplyBtnValid");
                }
            }
        }

        // 警告機能設定とスケーリング設定が共に有効なときだけ適用ボタンを有効にする
        private bool ApplyBtnValidate()
        {
            this.ApplyBtnValid = this._warnSettingsInfoErrPropertiesValid && this._scaleSettingsInfoPropertiesValid;
            return this.ApplyBtnValid;
        }

        // スケーリングデータが変更されたかどうかを判断するためのWork保持エリア作成
        private bool _isDataChanged_Scale;
        /// <summary>
        /// Set true by the scaling item handler on any item change, and cleared by SetToControl
        /// after the scaling group has been loaded.
        /// </summary>
        public bool IsDataChanged_Scale
        {
            get { return this._isDataChanged_Scale; }
            set
            {
                if (this._isDataChanged_Scale != value)
                {
                    this._isDataChanged_Scale = value;
                    OnPropertyChanged("IsDataChanged_Scale");
                }
            }
        }

        public ObservableNotifiableCollection<EndTrigger_ChItem> EndTrigger_ChItems { get; set; }
        private void InitEndTrggerChItems()
        {
            this.EndTrigger_ChItems = new ObservableNotifiableCollection<EndTrigger_ChItem>();
            // The handler is attached before the items are added. EndTriggerEnable starts true
            // because every item below starts checked. With a ChCount of 3 the names are "Ch.1",
            // "Ch.2" and "Ch.3".
            this.EndTrigger_ChItems.ItemPropertyChanged += new ItemPropertyChangedEventHandler(this.OnEndTriggerItemPropertyChanged);
            this.EndTriggerEnable = true;
             for (int i = 0; i < IXDAZO.Properties.Settings.Default.ChCount; i++)
            {
                string ch_name = string.Format("Ch.{0:d}", i + 1);
                EndTrigger_ChItem result = new EndTrigger_ChItem() { Name = ch_name, CheckState = true };
                this.EndTrigger_ChItems.Add(result);
            }
        }

        // 「すべて無効」ボタンのイネーブルを設定する際、ビューだけを管理すると、項目変化のイベントが上手くいかないのでビューモデルで管理
        private bool _endTriggerEnable;
        public bool EndTriggerEnable
        {
            get { return this._endTriggerEnable; }
            set
            {
                if (this._endTriggerEnable != value)
                {
                    this._endTriggerEnable = value;
                    this.OnPropertyChanged("EndTriggerEnable");
                }
            }
        }

        // サンプリングインターバルの入力チェック用
        private bool _recIntervalValidateVisible;
        public bool RecIntervalValidateVisible
        {
            get { return _recIntervalValidateVisible; }
            set
            {
                if (this._recIntervalValidateVisible != value)
                {
                    this._recIntervalValidateVisible = value;
                    OnPropertyChanged("RecIntervalValidateVisible");
                }
            }
        }

        public void SetIntervalTable()
        {
            // Recomputes ValidIntervalFlag on every row of the V list from ImpValidInterval; the
            // TC list is not touched. Callers run it after channel edits and after changes to the
            // filter, V averaging kind and detail start settings.
            foreach (RecIntervalViewModel vm in this.RecIntervalTables)
            {
                vm.ValidIntervalFlag = this._table1Model.ImpValidInterval(vm.RecIntervalBlock);
            }
        }

        // 記録設定グループの設定
        public void SetToControl(bool IsShowMsg)
        {
            // This local shadows the field but refers to the model's data, the same object
            // InitControlData stored in the field.
            IXDAZO.Model.IXDAZOData _td = this._table1Model.tdData;

            // Replaces the channel table with a fresh ChAllSettingsInfoViewModel built from the
            // data and subscribes the handler to the new instance, so each load works on a new
            // table.
            this.InitBodySettingsTable();
            // Discards cached time zone information, so local time conversions after this point
            // use the system's current settings.
            TimeZoneInfo.ClearCachedData();

            // 記録開始日
            if (_td.recStartTimeBlock.tableData != 0)
            {
                // A nonzero table value is converted to a DateTime and goes through the setter,
                // which writes it back to the block. A zero value counts as unset: the view model
                // keeps the time it already has, the next ten-minute mark on first load, writes it
                // into the table, and can tell the user.
                this.RecStartTime = MyCommonUty.ChgTimeSRToDateTime(_td.recStartTimeBlock.tableData);
            }
            else
            {
                _td.recStartTimeBlock.tableData = MyCommonUty.ChgDateTimeToSR(this.RecStartTime);
                if (IsShowMsg)
                {
                    MessageBox.Show(IXDAZO.Properties.Messages.RecStartTimeZero_Mes,
                                    IXDAZO.Properties.Messages.MsgTitle,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Asterisk, MessageBoxResult.OK);
                }
            }

            // 記録開始までの時間
            this.RecStartToTime = _td.recStartToTimeBlock.tableData.ToString();

            // サンプリングインターバル
            if (_td.bodyKindBlock.dispData == MCR4VKindEnum.NoKind)
            {
                // NoKind fills both selections because the kind is unknown; TC or V fills only its
                // own list. A stored interval that matches no row leaves that selection as it was.
                this.SetIntervalEnumV();
                this.SetIntervalEnumTC();
            }
            else if (_td.bodyKindBlock.dispData == MCR4VKindEnum.TC)
            {
                this.SetIntervalEnumTC();
            }
            else if (_td.bodyKindBlock.dispData == MCR4VKindEnum.V)
            {
                this.SetIntervalEnumV();
            }

            // 記録開始方式
            RecStartKindEnum start_kind = (RecStartKindEnum)_td.recStartKindBlock.tableData;
            // Any stored value other than the two known start kinds becomes Sokuji. Because it is
            // assigned through the setter, the replaced value is also written back to the block
            // when it differs from the field.
            if (start_kind != RecStartKindEnum.Sokuji && start_kind != RecStartKindEnum.Yoyaku)
            {
                start_kind = RecStartKindEnum.Sokuji;
            }
            this.RecStartKindEnum = start_kind;

            // 記録方式
            this.RecModeEnum = (RecModeEnum)_td.recModeBlock.tableData;

            // Vの瞬時値・平均値区分
            if (_td.bodyKindBlock.dispData == MCR4VKindEnum.NoKind)
            {
                // Same dispatch as the interval selection. For NoKind the TC mapping runs after
                // the V one, and as both setters share recVKindBlock_InstOrAvr, a change made by
                // the TC setter is the one written last.
                this.SetRecVKindInstOrAvrEnum();
                this.SetRecTCKindInstOrAvrEnum();
            }
            else if (_td.bodyKindBlock.dispData == MCR4VKindEnum.V)
            {
                this.SetRecVKindInstOrAvrEnum();
            }
            else if (_td.bodyKindBlock.dispData == MCR4VKindEnum.TC)
            {
                this.SetRecTCKindInstOrAvrEnum();
            }

            // 同期/非同期区分
            this.RecVKind_SyncEnum = (RecVKind_SyncOrASync_Enum)_td.recVKindBlock_Sync.tableData;

            // プリヒーテング機能
            this.RecPreheatEnum = (RecCommonFlagEnum)_td.recPreheatBlock.tableData;

            // プリヒーテング時間
            this.PreheatTimeStr = _td.recPreheatTimeBlock.tableData.ToString();

            // トリガーモード
            this.RecEndTriggerFlagEnum = (RecCommonFlagEnum)_td.recEndTriggerBlock_Flag.tableData;

            // トリガーCh
            this.RecEndTriggerChEnum = (RecEndTriggerChEnum)_td.recEndTriggerBlock_Ch.tableData;

            // トリガー状態（立上り/立下り）
            this.RecEndTrigger_SlopeEnum = (RecEndTrigger_Slope_Enum)_td.recEndTriggerBlock_Slope.tableData;

            // トリガー後記録時間
            string strUnitTag = "";
            // RetInitAdjustTimeInfo rewrites uiTime in place into the unit it reports in
            // strUnitTag. The unit is set before the string, so the string setter checks the
            // number against the right unit; if the tag matches none of the three names the unit
            // stays as it was.
            uint uiTime = _td.recEndTriggerBlock_EndToTime.tableData;
            MyUty.RetInitAdjustTimeInfo(false, ref uiTime, out strUnitTag);

            if (strUnitTag == IXDAZO.Properties.Resources.TimeSec)
            {
                this.RecEndTrigger_TimeUnitIndex = RecEndTrigger_Unit_Enum.sec;
            }
            else if (strUnitTag == IXDAZO.Properties.Resources.TimeMin)
            {
                this.RecEndTrigger_TimeUnitIndex = RecEndTrigger_Unit_Enum.min;
            }
            else if (strUnitTag == IXDAZO.Properties.Resources.TimeHour)
            {
                this.RecEndTrigger_TimeUnitIndex = RecEndTrigger_Unit_Enum.hour;
            }
            this.RecEndTrigger_EndToTimeStr = uiTime.ToString();

            // トリガー閾値
            this.RecEndTrigger_VoltLevelStr = string.Format("{0:f3}", _td.recEndTriggerBlock_VoltLevel.tableData / IXDAZO.Properties.Settings.Default.MicroUnit);

            // 本体キーロックフラグ
            this.RecKeyLockEnum = (RecCommonFlagEnum)_td.recKeyLockBlock.tableData;

            // 自動キーロック機能
            this.RecAutoKeyLockEnum = (RecCommonFlagEnum)_td.recAutoKeyLockBlock.tableData;

            // 自動キーロック時間
            this.RecAutoKeyLockToTimeStr = _td.recAutoKeyLockToTimeBlock.tableData.ToString();

            // 周波数フィルタ機能値
            this.RecFreqFilterEnum = (RecCommonFlagEnum)_td.recFreqFilterBlock.tableData;

            // 警告機能設定グループ
            this.WarnSettingsTable.SetToControl(_td);

            // スケーリング設定グループ
            this.ScaleAllSettingsVM.SetToControl(_td);

            // スケーリング設定の全体の変更にビューモデルで管理しているDataChangeの値に使用するものに反映させる
            this.WarnSettingsTable.IsDataChanged_Warn = false;
            // Both change flags are cleared after those groups are loaded, so whatever the loading
            // itself did, the freshly loaded state counts as unchanged.
            this.IsDataChanged_Scale = false;

            // 高速記録機能のプロパティ。チャンネルの設定の他に影響を及ぼすので先に設定しておく。
            this.StartDetailSettingsEnum = (RecCommonFlagEnum)_td.startDetailBlock.tableData;

            // 記録信号設定グループの設定
            this.ChSettingsTable.SetToControl(_td);
        }

        // Table1View画面の「警告機能設定情報」の初期化
        // ビューモデルのプロパティを初期化するが、プロパティが変更されるとプロパティ変更通知イベントが実行されてしまう。
        // したがって、アクティベートされてから変更行動を捉えたいので、それより前にプロパティ変更通知イベント登録をしておけば個々の初期化で割り込むことはない。
        private void InitWarnSettingsTable()
        {
            this.WarnSettingsTable = new WarnAllSettingsInfoViewModel(_td);
            this.WarnSettingsTable.ItemPropertyChanged += new ItemPropertyChangedEventHandler(this.OnWarnSettingsInfoItemPropertyChanged);
        }

        private void InitScaleSettingsTable()
        {
            // Subscribes to the item collection inside the scaling view model rather than to the
            // view model itself; any item change there marks the scaling data as changed.
            this.ScaleAllSettingsVM = new ScaleAllSettingsViewModel(_td);
            this.ScaleAllSettingsVM.ScaleAllInfoVM.ItemPropertyChanged += new ItemPropertyChangedEventHandler(this.OnScaleSettingsItemPropertyChanged);
        }

        // Table1View画面の「記録信号設定」の初期化
        private void InitBodySettingsTable()
        {
            // Runs from InitControlData and again at the start of every SetToControl, each time
            // with a new instance and a new subscription.
            this.ChSettingsTable = new ChAllSettingsInfoViewModel(_td);
            this.ChSettingsTable.ItemPropertyChanged += new ItemPropertyChangedEventHandler(this.OnChSettingsItemPropertyChanged);
        }

        // 記録開始時刻の初期値設定
        private void InitStartTimeData()
        {
            // Rounds the time from MyUty.MyDateTimeUtcNow up to the next ten-minute mark. With
            // 10,000,000 ticks per second, the first cut drops fractions of a second, the second
            // drops the rest of the ten minutes, then ten minutes are added. For example
            // 10:23:45.6 becomes 10:23:45, then 10:20:00, then 10:30:00; a time exactly on
            // 10:20:00 still moves to 10:30:00.
            DateTime c_Time = MyUty.MyDateTimeUtcNow();
            long datetimeTicks = c_Time.Ticks;
            double TICKS_BASE = Math.Pow(10, 7);
            double TICKS_10_MINUTE = TICKS_BASE * 60 * 10;

            datetimeTicks = (long)((long)(datetimeTicks / TICKS_BASE) * TICKS_BASE); // この操作で日時の1秒以内の値を0にする
            datetimeTicks = (long)((long)(datetimeTicks / TICKS_10_MINUTE) * TICKS_10_MINUTE);
            datetimeTicks += (long)TICKS_10_MINUTE;
            this.RecStartTime = new DateTime(datetimeTicks);
        }

        // サンプリングインターバル
        private void InitIntervalTabels()
        {

            // Rows are only appended, and each collection is created on first use. The V list gets
            // 23 rows from 2 ms to 60 min, the TC list 18 rows from 100 ms to 60 min, and every
            // row receives the shared data and model.
            if (this.RecIntervalTables == null)
            {
                this.RecIntervalTables = new ObservableNotifiableCollection<RecIntervalViewModel>();
            }
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._2msec, RecIntervalDef._2msec_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._5msec, RecIntervalDef._5msec_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._10msec, RecIntervalDef._10msec_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._20msec, RecIntervalDef._20msec_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._50msec, RecIntervalDef._50msec_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._100msec, RecIntervalDef._100msec_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._200msec, RecIntervalDef._200msec_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._500msec, RecIntervalDef._500msec_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._1sec, RecIntervalDef._1sec_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._2sec, RecIntervalDef._2sec_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._5sec, RecIntervalDef._5sec_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._10sec, RecIntervalDef._10sec_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._15sec, RecIntervalDef._15sec_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._20sec, RecIntervalDef._20sec_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._30sec, RecIntervalDef._30sec_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._1min, RecIntervalDef._1min_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._2min, RecIntervalDef._2min_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._5min, RecIntervalDef._5min_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._10min, RecIntervalDef._10min_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._15min, RecIntervalDef._15min_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._20min, RecIntervalDef._20min_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._30min, RecIntervalDef._30min_b, this._td, this._table1Model));
            this.RecIntervalTables.Add(new RecIntervalViewModel(RecIntervalDef._60min, RecIntervalDef._60min_b, this._td, this._table1Model));

            if (this.RecIntervalTCTables == null)
            {
                this.RecIntervalTCTables = new ObservableNotifiableCollection<RecIntervalViewModel>();
            }
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._100msec, RecIntervalDef._100msec_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._200msec, RecIntervalDef._200msec_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._500msec, RecIntervalDef._500msec_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._1sec, RecIntervalDef._1sec_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._2sec, RecIntervalDef._2sec_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._5sec, RecIntervalDef._5sec_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._10sec, RecIntervalDef._10sec_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._15sec, RecIntervalDef._15sec_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._20sec, RecIntervalDef._20sec_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._30sec, RecIntervalDef._30sec_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._1min, RecIntervalDef._1min_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._2min, RecIntervalDef._2min_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._5min, RecIntervalDef._5min_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._10min, RecIntervalDef._10min_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._15min, RecIntervalDef._15min_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._20min, RecIntervalDef._20min_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._30min, RecIntervalDef._30min_b, this._td, this._table1Model));
            this.RecIntervalTCTables.Add(new RecIntervalViewModel(RecIntervalDef._60min, RecIntervalDef._60min_b, this._td, this._table1Model));
        }

        private void SetInitInterval()
        {
            int idx = 0;
            // Matches the stored display text, not the table value, against each V row. When that
            // text is null or empty the first pass selects row 0 and stops without setting the
            // index; text that matches no row selects nothing.
            string dispData = this._table1Model.tdData.recIntervalBlock.dispData;

            foreach (RecIntervalViewModel item in this.RecIntervalTables)
            {
                if (dispData != null && dispData.Length > 0)
                {
                    if (item.RecIntervalBlock.dispData == dispData)
                    {
                        this.SelectedRecInterval = item;
                        this.SelectedRecIntervalIndex = idx;
                        break;
                    }
                }
                else
                {
                    this.SelectedRecInterval = this.RecIntervalTables[0];
                    break;
                }

                idx++;
            }
        }
        
        // tableDataでインターバルを決めるこのControlにセットされているアイテム(RecIntervalViewModel)の判定
        private void SetIntervalEnumV()
        {
            IXDAZO.Model.IXDAZOData _td = this._table1Model.tdData;
            int idx = 0;

            foreach (RecIntervalViewModel item in this.RecIntervalTables)
            {
                // Compares numeric table values; the first matching row is selected together with
                // its position, so a value equal to the third row's gives index 2.
                if (item.RecIntervalBlock.tableData == _td.recIntervalBlock.tableData)
                {
                    this.SelectedRecInterval = item;
                    this.SelectedRecIntervalIndex = idx;
                    break;
                }
                idx++;
            }
        }

        // tableDataでインターバルを決めるこのControlにセットされているアイテム(RecIntervalViewModel)の判定
        private void SetIntervalEnumTC()
        {
            IXDAZO.Model.IXDAZOData _td = this._table1Model.tdData;
            int idx = 0;

            foreach (RecIntervalViewModel item in this.RecIntervalTCTables)
            {
                // Same search as the V version, over the TC list, setting the TC selection and
                // index.
                if (item.RecIntervalBlock.tableData == _td.recIntervalBlock.tableData)
                {
                    this.SelectedRecIntervalTC = item;
                    this.SelectedRecIntervalTCIndex = idx;
                    break;
                }
                idx++;

                if (idx >= this.RecIntervalTCTables.Count)
                {
                    idx = 0;
                }
            }
        }

        // Table1View画面の「記録設定」の内容を更新：Vの瞬時値・平均値区分 フラグ
        private void SetRecVKindInstOrAvrEnum()
        {
            IXDAZO.Model.IXDAZOData _td = this._table1Model.tdData;
            if (_td.recVKindBlock_InstOrAvr.tableData == (int)RecVKind_InstOrAvr_Enum.Heikin)
            {
                // Heikin with the Avr block equal to L maps back to Heikin. Heikin with any other
                // Avr value maps to Heikin_Fine. This is the reverse of the split that the
                // RecVKind_InstOrAvrEnum setter writes.
                this.RecVKind_InstOrAvrEnum = (_td.recVKindBlock_Avr.tableData == (int)RecVKind_Avr_Enum.L) ? RecVKind_InstOrAvr_Enum.Heikin : RecVKind_InstOrAvr_Enum.Heikin_Fine;
            }
            else
            {
                // Every stored value other than Heikin, whatever its number, is shown as Syunji.
                this.RecVKind_InstOrAvrEnum = RecVKind_InstOrAvr_Enum.Syunji;
            }
        }

        // Table1View画面の「記録設定」の内容を更新：TCの瞬時値・平均値区分
        private void SetRecTCKindInstOrAvrEnum()
        {
            IXDAZO.Model.IXDAZOData _td = this._table1Model.tdData;
            // TC offers only two choices here: Heikin stays Heikin and anything else becomes
            // Syunji. The Avr block is not read.
            this.RecTCKind_InstOrAvrEnum = (_td.recVKindBlock_InstOrAvr.tableData == (int)RecVKind_InstOrAvr_Enum.Heikin) ? RecVKind_InstOrAvr_Enum.Heikin : RecVKind_InstOrAvr_Enum.Syunji;
        }

        // 設定データを持つ記録信号の数を数える。(有効、書込み禁止を数える、無効は数えない)
        private int RetChannelCount()
        {
            int ValidCount = 0;

            foreach (ChSettingsInfoViewModel ch in this.ChSettingsTable)
            {
                // Only rows whose flag is ON are counted; every other flag value is skipped.
                if(ch.RecChFlagEnum == RecCommonFlagEnum.ON )
                {
                    ValidCount++;
                }
            }
            return ValidCount;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            DateTime now = MyUty.MyDateTimeNow();
            // The clock text joins the long date and long time patterns of the current culture
            // with a space.
            this.CurrentTime = now.ToLongDateString() + " " + now.ToLongTimeString();
            this.AvailableRecTime = MakeAvailableRecTimeStr();
        }

        // 本体の空きメモリと記録条件から、残りの記録可能時間を表す文字列を作る
        private string MakeAvailableRecTimeStr()
        {
            string strTime = string.Empty;

            // 記録設定するチャンネルの数
            int recChCount = 0;
            // Walks the first _defChCount rows by index, so the channel table is expected to hold
            // at least that many rows.
            for (int i = 0; i < this._defChCount; i++)
            {
                if (this.ChSettingsTable[i].RecChFlagEnum == RecCommonFlagEnum.ON)
                {
                    recChCount++;
                }
            }

            // 本体の空きメモリが取得されていない、記録中、または機種が不明の場合は計算しない
            if (MCR4V_CS.MyMemSpace != uint.MaxValue
                && MCR4V_CS.MyRecStartState == RecStartStateEnum.Stop
                &&this.KindEnum != MCR4VKindEnum.NoKind)
            {
                // Reached only when a free memory value is known, the body is stopped and the kind
                // is known.
                double dTime = 0.0;
                double dFm = 0.0;
                int iMtMd = 0;

                // V rows use 4 and TC rows 2 as the divisor. If the selection for the body kind is
                // null, iMtMd stays 0 and the method returns the invalid data text without
                // touching DisplayRemainDataFlag.
                if (this.KindEnum == MCR4VKindEnum.V && this.SelectedRecInterval != null)
                {
                    dTime = this.SelectedRecInterval.RecIntervalBlock.tableData;
                    iMtMd = 4;
                }
                else if (this.KindEnum == MCR4VKindEnum.TC && this.SelectedRecIntervalTC != null)
                {
                    dTime = this.SelectedRecIntervalTC.RecIntervalBlock.tableData;
                    iMtMd = 2;
                }

                // 記録可能時間(秒) = 空きメモリ / チャンネル数 / 1データ当りのバイト数 * インターバル
                if (iMtMd != 0)
                {
                    // Worked example: 8,000,000 free, 4 ON channels, V, interval table value 1000
                    // gives 8,000,000 / 4 / 4 × (1000 / 1000) = 500,000 seconds. With no ON
                    // channel the double division by zero yields infinity or NaN instead of an
                    // exception, and the recChCount check below sends that case to the no-memory
                    // text.
                    dFm = ((double)(MCR4V_CS.MyMemSpace) / (double)(recChCount) / (double)iMtMd) * (dTime / 1000);
                }
                else
                {
                    return IXDAZO.Properties.Resources.Invalid_Data_String;
                }
                
                this.DisplayRemainDataFlag = false;

                if (0 < dFm && recChCount > 0)
                {
                    // Each band truncates toward zero: 59.9 s gives "59 sec." and 3,599 s gives
                    // "59 min.".
                    if (dFm < (60))   // 残り時間が60秒以下
                    {
                        strTime = string.Format("{0:d} {1:s}", (int)dFm, "sec.");
                    }
                    else if (dFm < (60 * 60))   // 残り時間が60分以下
                    {
                        int i60 = (int)(dFm / 60);
                        strTime = string.Format("{0:d} {1:s}", i60, "min.");
                    }
                    else if (dFm < (60 * 60 * 2))   // 残り時間が2時間以下
                    {
                        // Whole hours plus the remainder in whole ten-minute steps: 5,000 s gives
                        // 1 hour with 1,400 s left, which is 2 steps, so "1hour(s) and 20min.";
                        // with no full step the text ends in a space. The band below, up to one
                        // day, builds the same format.
                        int iH = (int)(dFm / 3600);
                        int i10 = (int)(dFm % 3600) / 600;
                        string str10 = (i10 == 0) ? string.Empty : "and " + (i10 * 10).ToString() + "min.";
                        strTime = string.Format("{0:d}{1:s} {2:s}", iH, "hour(s)", str10);
                    }
                    else if (dFm < (60 * 60 * 24))  // 残り時間が1日以下
                    {
                        int iH = (int)(dFm / 3600);
                        int i10 = (int)(dFm % 3600) / 600;
                        string str10 = (i10 == 0) ? string.Empty : "and " + (i10 * 10).ToString() + "min.";
                        strTime = string.Format("{0:d}{1:s} {2:s}", iH, "hour(s)", str10);
                    }
                    else if (dFm < (60 * 60 * 48))  // 残り時間が2日以下
                    {
                        // Days plus whole hours of the remainder: 100,000 s gives 1 day with
                        // 13,600 s left, which is 3 whole hours, so "1day(s) and 3hour(s)".
                        int iD = (int)(dFm / (60 * 60 * 24));
                        int iH = (int)(dFm % (60 * 60 * 24)) / 3600;
                        string strH = (iH == 0) ? string.Empty : "and " + iH.ToString() + "hour(s)";
                        strTime = string.Format("{0:d}{1:s} {2:s}", iD, "day(s)", strH);
                    }
                    else  // 残り時間が2日以上
                    {
                        // From 172,800 s on only whole days are shown: 500,000 s gives "5day(s)".
                        strTime = string.Format("{0:d}{1:s}", (int)(dFm / (60 * 60 * 24)), "day(s)");
                    }
                    // The AboutString resource prefixes every band, since the figure is an
                    // estimate from free memory and the interval.
                    strTime = IXDAZO.Properties.Resources.AboutString + " " + strTime;
                }
                else
                {
                    // 記録可能時間がない、または何も記録設定されていない場合
                    strTime = IXDAZO.Properties.Resources.NoRemailMemory;
                }
            }
            else if (MCR4V_CS.MyRecStartState == RecStartStateEnum.Start)
            {
                // During recording no estimate is made and the flag is raised instead. Any other
                // case, such as an unknown memory value or kind, shows the invalid data text.
                strTime = IXDAZO.Properties.Resources.CannotDisplayRemainData;
                DisplayRemainDataFlag = true;
            }
            else
            {
                strTime = IXDAZO.Properties.Resources.Invalid_Data_String;
            }

            return strTime;
        }

        // イベント(Itemのプロパティ変更)ハンドラ 
        private void OnEndTriggerItemPropertyChanged(object sender, ItemPropertyChangedEventArgs args)
        {
            // Any change on any item rescans the whole collection: one checked item is enough to
            // enable the button, and EndTriggerEnable turns false only when none is checked. If
            // sender is not that collection nothing changes.
            EndTrigger_ChItem item = args.Item as EndTrigger_ChItem;
            object newValue = item.GetType().GetProperty(args.PropertyName).GetValue(item, null);

            // コンボボックス(状態)の表示値が有効ならすべて無効ボタンの
            // ボタンコマンドはEnableに無効ならDisableに変更する
            ObservableNotifiableCollection<EndTrigger_ChItem> ChPack = sender as ObservableNotifiableCollection<EndTrigger_ChItem>;
            if (ChPack != null)
            {
                foreach (EndTrigger_ChItem chItem in ChPack)
                {
                    if (chItem.CheckState)
                    {
                        this.EndTriggerEnable = true;
                        return;
                    }
                }
                this.EndTriggerEnable = false;
            }
        }

        private void OnChSettingsItemPropertyChanged(object sender, ItemPropertyChangedEventArgs args)
        {
            // Every channel change reruns the model's auto range check and the interval check for
            // the selected V row, which must not be null at this point.
            ChSettingsInfoViewModel item = args.Item as ChSettingsInfoViewModel;
            object newValue = item.GetType().GetProperty(args.PropertyName).GetValue(item, null);
            
            // 記録信号設定内の整合性を見る
            this._table1Model.IsExistAutoRange();

            // 記録信号設定内のInterval
            this.RecIntervalValidateVisible = !this._table1Model.ImpValidInterval(this._table1Model.SelectedRecInterval.RecIntervalBlock);

            // Raising both names makes bindings re-read the selection after the check;
            // SetIntervalTable then refreshes the flag on every V row.
            this.OnPropertyChanged("SelectedRecInterval");
            this.OnPropertyChanged("SelectedRecIntervalIndex");

            this.SetIntervalTable();

            // プロパティを持つ記録信号設定のすべてをチェックしてプロパティを
            // ビューモデルクラスが持つプロパティAllPropertiesValidに反映させる
            ObservableNotifiableCollection<ChSettingsInfoViewModel> ChPack = sender as ObservableNotifiableCollection<ChSettingsInfoViewModel>;
            // The first invalid row sets both flags false and returns at once. Only when every row
            // is valid does ValidateProperties combine the channel result with the per-property
            // list.
            if (ChPack != null)
            {
                foreach (ChSettingsInfoViewModel ch in ChPack)
                {
                    if (!ch.OnePropertiesValid)
                    {
                        this._bodyChProperties = false;
                        this.AllPropertiesValid = false;
                        return;
                    }
                }
                this._bodyChProperties = true;
                this.ValidateProperties();
            }
        }

        // 換算式・単位が編集されたら、未送信の変更として記録開始時の警告に出す
        private void OnScaleSettingsItemPropertyChanged(object sender, ItemPropertyChangedEventArgs args)
        {
            this.IsDataChanged_Scale = true;
        }

        private void OnWarnSettingsInfoItemPropertyChanged(object sender, ItemPropertyChangedEventArgs args)
        {
            // The item is used only as a gate: when it is a WarnSettingsInfoViewModel, the handler
            // rescans the whole sender collection.
            WarnSettingsInfoViewModel item = args.Item as WarnSettingsInfoViewModel;
            
            // 有効/無効/書込み禁止ボタンコマンドはプロパティが有効でないときNGになるようにマークアップ拡張子で設定
            // このプロパティは判定結果と関係ない情報なので、
            // OnWarnSettingsInfoItemPropertyChangedハンドラをイベントで登録した行動はnewValueを見ないで、判定している。

            // 警告機能設定のプロパティの有効性状態を更新する
            ObservableNotifiableCollection<WarnSettingsInfoViewModel> WarnPack = sender as ObservableNotifiableCollection<WarnSettingsInfoViewModel>;
            if (item != null)
            {
                this.WarnSettingsInfoErrPropertiesValid = true;
                // The flag is reset to true and then set from the first invalid row the loop
                // finds.
                foreach (WarnSettingsInfoViewModel warn in WarnPack)
                {
                    if (!warn.OnePropertiesValid)
                    {
                        this.WarnSettingsInfoErrPropertiesValid = warn.OnePropertiesValid;
                        break;
                    }
                }

                // 警告機能設定の設定ボタンの妥当性の判定情報が一切でない場合
                if (args.PropertyName != "OnePropertiesValid")
                {
                    // A change to OnePropertiesValid alone is a validity update, not an edit, so
                    // only other property names mark the warning data as changed.
                    this.WarnSettingsTable.IsDataChanged_Warn = true;
                }
            }
        }

        // validPropertiesの要素が全部trueなら AllPropertiesValidもtrue, AllPropertiesValidのプロパティ通知が通知される。
        private void ValidateProperties()
        {
            // Any false entry makes AllPropertiesValid false. When all entries are true the result
            // still needs _bodyChProperties; with invalid channels the property is left as it is,
            // which the channel handler has already set false.
            foreach (bool validProperty in validProperties.Values)
            {
                if (!validProperty)
                {
                    this.AllPropertiesValid = false;
                    return;
                }
            }
            if (this._bodyChProperties)
            {
                this.AllPropertiesValid = true;
            }
        }

        // validPropertiesに入っているものへの判定要求とそのプロパティ有効性状態がvalidPropertiesに更新される
        private Dictionary<string, bool> validProperties; // タブ表示は別の誤入力をチェクしなければならないので、基本的にこのチェックリストだけで妥当性判定が出来る。
        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                // Assigning through the dictionary indexer adds a key for any property name asked
                // about, so the list grows beyond its two starting names, and any of those names
                // can later hold AllPropertiesValid false.
                string error = ((IDataErrorInfo)this._table1Model)[propertyName];
                // update the 'validProperties' dictionary 
                this.validProperties[propertyName] = ImpValidProperties(error, propertyName);
                this.ValidateProperties();
                // Makes WPF ask each command's CanExecute again, so buttons bound to commands
                // follow the new validity state.
                CommandManager.InvalidateRequerySuggested();
                return error;
            }
        }

        public string Error
        {
            // Passed straight through from the model; this class adds nothing to the object-level
            // error.
            get { return ((IDataErrorInfo)this._table1Model).Error; }
        }
        
        public string this[string columnName]
        {
            // IDataErrorInfoのインデクサは明示的に実装しているので、バインディングからはこちらは呼ばれない
            // プロパティの有効性の判定は上記IDataErrorInfo.thisからImpValidProperties(string error, string propertyName)で行う
            get
            {
                // Returns the same text as the explicit indexer but leaves validProperties and
                // AllPropertiesValid untouched.
                string error = ((IDataErrorInfo)this._table1Model)[columnName];
                CommandManager.InvalidateRequerySuggested();
                return error;
            }
        }

        private bool ImpValidProperties(string error, string propertyName)
        {
            bool validProperty = true;
            // For the end trigger time an error also clears
            // RecEndTriggerEndToTime_ValidateVisible, while a null or empty error leaves that flag
            // as the setters left it. Every other name is valid exactly when its error text is
            // null or empty.
            if (propertyName == "RecEndTrigger_EndToTimeStr")
            {
                if (string.IsNullOrEmpty(error))
                {
                    validProperty = true;
                }
                else
                {
                    validProperty = false;
                    this.RecEndTriggerEndToTime_ValidateVisible = false;
                }
            }
            else
            {
                validProperty = string.IsNullOrEmpty(error);
            }
            return validProperty;
        }
    }
}
