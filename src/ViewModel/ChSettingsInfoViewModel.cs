/*
 * Exposes one channel's recording settings to the view by passing most bound properties straight
 * through to a wrapped ChSettingsInfo, so the model holds that state and this class adds change
 * notification. Changes to the channel flag or the detail-start flag ask the optional TableVM to
 * rebuild its interval table. The constructor fills fixed lists of five voltage ranges and five
 * thermocouple types for selection. Validation is delegated to the model's IDataErrorInfo, and the
 * explicit indexer also records a result for each property to drive OnePropertiesValid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using IXDAZO.Helper;

namespace IXDAZO.ViewModel
{
    class ChSettingsInfoViewModel: ViewModelBase,IDataErrorInfo
    {
        /// <summary>
        /// Optional link to a table view model. When it is set, changes to RecChFlagEnum or
        /// StartDetailSettingsEnum call its SetIntervalTable; when it is null, those changes only
        /// update the model.
        /// </summary>
        public Table1ViewModel TableVM = null;
        readonly Model.ChSettingsInfo _bodyChSettingsInfo;

        /// <summary>
        /// InitChInfoData runs here, so the two lists and the validity dictionary exist before any
        /// binding reads them. TableVM is still null at this point, so the flag setters only reach
        /// it once a caller assigns it.
        /// </summary>
        public ChSettingsInfoViewModel(Model.ChSettingsInfo chSettingsInfo)
        {
            this._bodyChSettingsInfo = chSettingsInfo;
            InitChInfoData();
        }
        /// <summary>
        /// Held on this object rather than on the model, and it raises no change notification, so a
        /// value assigned after the view has bound is not shown.
        /// </summary>
        public string ChNumStr { get; set; }

        public RecCommonFlagEnum RecChFlagEnum
        {
            get
            {
                return this._bodyChSettingsInfo.RecChFlagEnum;
            }
            // The interval table is rebuilt only on a real change, but both notifications fire on
            // every assignment. Re-raising SelectedRecVRangeBlockNum makes bindings to the range
            // index re-read it whenever this flag is written.
            set
            {
                if (this._bodyChSettingsInfo.RecChFlagEnum != value)
                {
                    this._bodyChSettingsInfo.RecChFlagEnum = value;
                    if (this.TableVM != null)
                    {
                        this.TableVM.SetIntervalTable();
                    }
                }
                OnPropertyChanged("RecChFlagEnum");
                OnPropertyChanged("SelectedRecVRangeBlockNum");
            }
        }

        MyObservableCollection<RecVRangeViewModel> _recVRangeListData;
        public MyObservableCollection<RecVRangeViewModel> RecVRangeListData
        {
            get
            {
                return this._recVRangeListData;
            }
            // A notification is raised even when the same instance is assigned again.
            set
            {
                if (this._recVRangeListData != value)
                {
                    this._recVRangeListData = value;
                }
                base.OnPropertyChanged("RecVRangeListData");
            }
        }

        /// <summary>
        /// Index into RecVRangeListData, stored on the model; index 0 is the entry built from
        /// RecVRangeDef.Auto, which IsCanUsedAutoRange tests. Assigning the current value returns
        /// before any notification.
        /// </summary>
        public int SelectedRecVRangeBlockNum
        {
            get => this._bodyChSettingsInfo.SelectedRecVRangeBlockNum;
            set
            {
                if (this._bodyChSettingsInfo.SelectedRecVRangeBlockNum != value)
                {
                    this._bodyChSettingsInfo.SelectedRecVRangeBlockNum = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("SelectedRecVRangeBlockNum");
            }
        }
        /// <summary>
        /// Stored on the model separately from SelectedRecVRangeBlockNum; setting one does not
        /// change the other in this class.
        /// </summary>
        public RecVRangeViewModel SelectedRecVRangeBlock
        {
            get => this._bodyChSettingsInfo.SelectedRecVRangeBlock;
            set
            {
                if (this._bodyChSettingsInfo.SelectedRecVRangeBlock != value)
                {
                    this._bodyChSettingsInfo.SelectedRecVRangeBlock = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("SelectedRecVRangeBlock");
            }
        }
        MyObservableCollection<RecTCTypeViewModel> _recTCTypeListData;
        public MyObservableCollection<RecTCTypeViewModel> RecTCTypeListData
        {
            get
            {
                return this._recTCTypeListData;
            }
            set
            {
                if (this._recTCTypeListData != value)
                {
                    this._recTCTypeListData = value;
                }
                base.OnPropertyChanged("RecTCTypeListData");
            }
        }

        /// <summary>
        /// Index into RecTCTypeListData, stored on the model; the same early return skips
        /// notification when the value is unchanged.
        /// </summary>
        public int SelectedRecTCTypeBlockNum
        {
            get => this._bodyChSettingsInfo.SelectedRecTCTypeBlockNum;
            set
            {
                if (this._bodyChSettingsInfo.SelectedRecTCTypeBlockNum != value)
                {
                    this._bodyChSettingsInfo.SelectedRecTCTypeBlockNum = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("SelectedRecTCTypeBlockNum");
            }
        }
        /// <summary>
        /// Kept separately from SelectedRecTCTypeBlockNum, like the range pair above.
        /// </summary>
        public RecTCTypeViewModel SelectedRecTCTypeBlock
        {
            get => this._bodyChSettingsInfo.SelectedRecTCTypeBlock;
            set
            {
                if (this._bodyChSettingsInfo.SelectedRecTCTypeBlock != value)
                {
                    this._bodyChSettingsInfo.SelectedRecTCTypeBlock = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("SelectedRecTCTypeBlock");
            }
        }
        /// <summary>
        /// Notification is raised inside the change check, so assigning the current value raises
        /// nothing, the same outcome as the early-return setters.
        /// </summary>
        public RecResolutionEnum RecResolutionEnum
        {
            get => this._bodyChSettingsInfo.RecResolutionEnum;
            set
            {
                if (this._bodyChSettingsInfo.RecResolutionEnum != value)
                {
                    this._bodyChSettingsInfo.RecResolutionEnum = value;
                    base.OnPropertyChanged("RecResolutionEnum");
                }
            }
        }
        /// <summary>
        /// Its validation result is tracked under the key RecChNameStr through the explicit
        /// IDataErrorInfo indexer.
        /// </summary>
        public string RecChNameStr
        {
            get => this._bodyChSettingsInfo.RecChNameStr;
            set
            {
                if (this._bodyChSettingsInfo.RecChNameStr != value)
                {
                    this._bodyChSettingsInfo.RecChNameStr = value;
                }
                else
                {
                    return;
                }
                base.OnPropertyChanged("RecChNameStr");
            }
        }

        /// <summary>
        /// Follows the same rebuild-then-notify pattern as RecChFlagEnum, but an unchanged value
        /// returns before either notification.
        /// </summary>
        public RecCommonFlagEnum StartDetailSettingsEnum
        {
            get => this._bodyChSettingsInfo.StartDetailSettingsEnum;
            set
            {
                if (this._bodyChSettingsInfo.StartDetailSettingsEnum != value)
                {
                    this._bodyChSettingsInfo.StartDetailSettingsEnum = value;
                    if (this.TableVM != null)
                    {
                        this.TableVM.SetIntervalTable();
                    }
                }
                else
                {
                    return;
                }
                OnPropertyChanged("StartDetailSettingsEnum");
                OnPropertyChanged("SelectedRecVRangeBlockNum");
            }
        }

        /// <summary>
        /// With detail start OFF, the channel is forced ON, which can rebuild the interval table
        /// through TableVM, and ValidateVRangeFlag is cleared on the first (Auto) range entry.
        /// Otherwise the Auto entry's flag is set. Index 0 always exists because InitChInfoData
        /// adds five entries.
        /// </summary>
        public void SetDetailStart()
        {
            if (this.StartDetailSettingsEnum == RecCommonFlagEnum.OFF)
            {
                this.RecChFlagEnum = RecCommonFlagEnum.ON;
                this.RecVRangeListData[0].ValidateVRangeFlag = false;
            }
            else
            {
                this.RecVRangeListData[0].ValidateVRangeFlag = true;
            }
        }

        /// <summary>
        /// Returns false only for one combination, detail start OFF with range index 0 (Auto). For
        /// example, OFF with index 2, or ON with index 0, both return true. It reads the model
        /// directly.
        /// </summary>
        public bool IsCanUsedAutoRange()
        {
            if (this._bodyChSettingsInfo.StartDetailSettingsEnum == RecCommonFlagEnum.OFF && this._bodyChSettingsInfo.SelectedRecVRangeBlockNum == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Builds the validity dictionary and the two selection lists. Assigning through the list
        /// properties raises their notifications, and every range entry is created with
        /// RecCommonFlagEnum.ON.
        /// </summary>
        private void InitChInfoData()
        {
            // Both tracked properties start as false, so OnePropertiesValid stays false until the
            // view has queried each one through IDataErrorInfo and received an empty message. Any
            // other property name is added on its first query and then counts as well.
            this.validProperties = new Dictionary<string, bool>();
            this.validProperties.Add("RecChNameStr", false);
            this.validProperties.Add("SelectedRecVRangeBlockNum", false);

            //レンジリスト設定
            this.RecVRangeListData = new MyObservableCollection<RecVRangeViewModel>();
            //0,オート,ｵｰﾄ
            this.RecVRangeListData.Add(new RecVRangeViewModel(new Model.RecVRangeBlock()
            {
                dispData = RecVRangeDef.Auto,
                tableData = RecVRangeDef.Auto_b
            }, Helper.RecCommonFlagEnum.ON));
            //1,0.3V,300m
            this.RecVRangeListData.Add(new RecVRangeViewModel(new Model.RecVRangeBlock()
            {
                dispData = RecVRangeDef._300mV,
                tableData = RecVRangeDef._300mV_b
            }, Helper.RecCommonFlagEnum.ON));
            //2,1.5V,1.5
            this.RecVRangeListData.Add(new RecVRangeViewModel(new Model.RecVRangeBlock()
            {
                dispData = RecVRangeDef._1p5V,
                tableData = RecVRangeDef._1p5V_b
            }, Helper.RecCommonFlagEnum.ON));
            //3，6V,6
            this.RecVRangeListData.Add(new RecVRangeViewModel(new Model.RecVRangeBlock()
            {
                dispData = RecVRangeDef._6V,
                tableData = RecVRangeDef._6V_b
            }, Helper.RecCommonFlagEnum.ON));
            //4,24V,24
            this.RecVRangeListData.Add(new RecVRangeViewModel(new Model.RecVRangeBlock()
            {
                dispData = RecVRangeDef._24V,
                tableData = RecVRangeDef._24V_b
            }, Helper.RecCommonFlagEnum.ON));

            // Each thermocouple entry's tableData equals its position in this list, 0 to 4.
            this.RecTCTypeListData = new MyObservableCollection<RecTCTypeViewModel>();
            //0,Kタイプ
            this.RecTCTypeListData.Add(new RecTCTypeViewModel(new Model.RecTCTypeBlock()
            {
                dispData = ThermoCoupleTypeEnum.K.ToString(),
                tableData = 0,
            }));
            //1,Jタイプ
            this.RecTCTypeListData.Add(new RecTCTypeViewModel(new Model.RecTCTypeBlock()
            {
                dispData = ThermoCoupleTypeEnum.J.ToString(),
                tableData = 1
            }));
            //2,Tタイプ
            this.RecTCTypeListData.Add(new RecTCTypeViewModel(new Model.RecTCTypeBlock()
            {
                dispData = ThermoCoupleTypeEnum.T.ToString(),
                tableData = 2
            }));
            //3,Sタイプ
            this.RecTCTypeListData.Add(new RecTCTypeViewModel(new Model.RecTCTypeBlock()
            {
                dispData = ThermoCoupleTypeEnum.S.ToString(),
                tableData = 3
            }));
            //4,Rタイプ
            this.RecTCTypeListData.Add(new RecTCTypeViewModel(new Model.RecTCTypeBlock()
            {
                dispData = ThermoCoupleTypeEnum.R.ToString(),
                tableData = 4
            }));
        }
        bool _onePropertiesValid;
        /// <summary>
        /// True only when every entry in validProperties is true. It is recomputed only by the
        /// explicit IDataErrorInfo indexer, not when properties are set.
        /// </summary>
        public bool OnePropertiesValid
        {
            get { return _onePropertiesValid; }
            set
            {
                if (_onePropertiesValid != value)
                {
                    _onePropertiesValid = value;
                    base.OnPropertyChanged("OnePropertiesValid");
                }
            }
        }
        Dictionary<string, bool> validProperties;
        /// <summary>
        /// Stops at the first false entry. Only when all entries are true, for example when both
        /// initial keys have returned empty messages, does it set the flag to true; an unchanged
        /// value raises no notification.
        /// </summary>
        private void ValidateProperties()
        {
            foreach (bool valid in this.validProperties.Values)
            {
                if (!valid)
                {
                    this.OnePropertiesValid = false;
                    return;
                }
            }
            OnePropertiesValid = true;
        }

        /// <summary>
        /// WPF validation calls through the IDataErrorInfo interface, so it reaches this explicit
        /// member rather than the public indexer below. Each query records, under the queried name,
        /// whether the model's message is null or empty, adding the key if it is new.
        /// </summary>
        string IDataErrorInfo.this[string propertyName]
        {
            get
            {
                //プロパティ名により個々のプロパティのエラーメッセージを返す
                string msg = ((IDataErrorInfo)this._bodyChSettingsInfo)[propertyName];

                //エラーメッセージが未設定の場合、valid=true
                this.validProperties[propertyName] = String.IsNullOrEmpty(msg);

                // Recomputing the aggregate and then raising RequerySuggested makes WPF
                // re-evaluate CanExecute on commands as soon as a field's validity changes.
                this.ValidateProperties();
                CommandManager.InvalidateRequerySuggested();
                return msg;
            }
        }
        /// <summary>
        /// Object-level error text comes from the model unchanged.
        /// </summary>
        public string Error
        {
            get
            {
                return ((IDataErrorInfo)this._bodyChSettingsInfo).Error;
            }
        }
        /// <summary>
        /// Reached only when code uses the indexer on this class directly. It returns the model's
        /// message and requeries commands, but it does not update validProperties or
        /// OnePropertiesValid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                //プロパティ名により個々のプロパティのエラーメッセージを返す
                string msg = ((IDataErrorInfo)this._bodyChSettingsInfo)[columnName];
                CommandManager.InvalidateRequerySuggested();
                return msg;
            }
        }

    }
}
