/*
 * Turns one device data set into display rows for settings tables: one general table, one table
 * per channel for channels 1 to 4, and one combined table of all channels. The constructor creates
 * the empty collections, stores the data set, and then fills the tables. The order matters because
 * the fill methods read _tdData and add to the collections through the bound properties. Which
 * rows appear depends on the body kind, the sync mode and the on/off flags in the data.
 * SetWarnJudgeTimeStr turns millisecond counts into readable text, and GetStartTimeString formats
 * the start time.
 */
using System;


using IXDAZO.Helper;
using IXDAZO.Func;
using IXDAZO.Model;
using System.IO.Ports;

namespace IXDAZO.ViewModel
{
    class SettingsTableViewModel : ViewModelBase
    {
        /// <summary>
        /// Source data set, read by every fill method. It is set once in the constructor.
        /// </summary>
        IXDAZO.Model.IXDAZOData _tdData;
        /// <summary>
        /// Each table property reads and writes the SettingsTable of its own model object. These
        /// fields are only backing storage.
        /// </summary>
        private IXDAZO.Model.SettingsTableModel _settingsTableModel = new IXDAZO.Model.SettingsTableModel();
        private IXDAZO.Model.SettingsTableModel _settingsTableModelAllCh = new IXDAZO.Model.SettingsTableModel();
        private IXDAZO.Model.SettingsTableModel _settingsTableModelCh1 = new IXDAZO.Model.SettingsTableModel();
        private IXDAZO.Model.SettingsTableModel _settingsTableModelCh2 = new IXDAZO.Model.SettingsTableModel();
        private IXDAZO.Model.SettingsTableModel _settingsTableModelCh3 = new IXDAZO.Model.SettingsTableModel();
        private IXDAZO.Model.SettingsTableModel _settingsTableModelCh4 = new IXDAZO.Model.SettingsTableModel();
        private IXDAZO.Model.SettingsTableModel _settingsTableModel2 = new IXDAZO.Model.SettingsTableModel();

        /// <summary>
        /// Collections are assigned through the property setters before any row is added, because
        /// the fill methods call Add on what the getters return.
        /// </summary>
        public SettingsTableViewModel(IXDAZO.Model.IXDAZOData tdData)
        {
            SettingsTable = new MyObservableCollection<IXDAZO.Model.SettingsInfo>();
            SettingsTable2 = new MyObservableCollection<IXDAZO.Model.SettingsInfo>();

            SettingsTableCh1 = new MyObservableCollection<IXDAZO.Model.SettingsInfo>();
            SettingsTableCh2 = new MyObservableCollection<IXDAZO.Model.SettingsInfo>();
            SettingsTableCh3 = new MyObservableCollection<IXDAZO.Model.SettingsInfo>();
            SettingsTableCh4 = new MyObservableCollection<IXDAZO.Model.SettingsInfo>();

            SettingsTableAllCh = new MyObservableCollection<IXDAZO.Model.SettingsInfo>();

            this._tdData = tdData;

            InitData();
            InitData2();
            InitDataCh();

        }

        /// <summary>
        /// The getter delegates to the model. The setter raises change notification only when a
        /// different collection instance is assigned.
        /// </summary>
        public MyObservableCollection<IXDAZO.Model.SettingsInfo> SettingsTable
        {
            get
            {
                //処理
                return this._settingsTableModel.SettingsTable;
            }
            set
            {
                if (this._settingsTableModel.SettingsTable != value)
                {
                    this._settingsTableModel.SettingsTable = value;
                }
                else
                {
                    return;
                }

                OnPropertyChanged("SettingsTable");
            }
        }

        public MyObservableCollection<IXDAZO.Model.SettingsInfo> SettingsTableAllCh
        {
            get
            {
                //処理
                return this._settingsTableModelAllCh.SettingsTable;
            }
            set
            {
                if (this._settingsTableModelAllCh.SettingsTable != value)
                {
                    this._settingsTableModelAllCh.SettingsTable = value;
                }
                else
                {
                    return;
                }

                OnPropertyChanged("SettingsTableAllCh");
            }
        }

        public MyObservableCollection<IXDAZO.Model.SettingsInfo> SettingsTableCh1
        {
            get
            {
                //処理
                return this._settingsTableModelCh1.SettingsTable;
            }
            set
            {
                if (this._settingsTableModelCh1.SettingsTable != value)
                {
                    this._settingsTableModelCh1.SettingsTable = value;
                }
                else
                {
                    return;
                }

                OnPropertyChanged("SettingsTableCh1");
            }
        }

        public MyObservableCollection<IXDAZO.Model.SettingsInfo> SettingsTableCh2
        {
            get
            {
                //処理
                return this._settingsTableModelCh2.SettingsTable;
            }
            set
            {
                if (this._settingsTableModelCh2.SettingsTable != value)
                {
                    this._settingsTableModelCh2.SettingsTable = value;
                }
                else
                {
                    return;
                }

                OnPropertyChanged("SettingsTableCh2");
            }
        }

        public MyObservableCollection<IXDAZO.Model.SettingsInfo> SettingsTableCh3
        {
            get
            {
                //処理
                return this._settingsTableModelCh3.SettingsTable;
            }
            set
            {
                if (this._settingsTableModelCh3.SettingsTable != value)
                {
                    this._settingsTableModelCh3.SettingsTable = value;
                }
                else
                {
                    return;
                }

                OnPropertyChanged("SettingsTableCh3");
            }
        }

        public MyObservableCollection<IXDAZO.Model.SettingsInfo> SettingsTableCh4
        {
            get
            {
                //処理
                return this._settingsTableModelCh4.SettingsTable;
            }
            set
            {
                if (this._settingsTableModelCh4.SettingsTable != value)
                {
                    this._settingsTableModelCh4.SettingsTable = value;
                }
                else
                {
                    return;
                }

                OnPropertyChanged("SettingsTableCh4");
            }
        }

        public MyObservableCollection<IXDAZO.Model.SettingsInfo> SettingsTable2
        {
            get
            {
                //処理
                return this._settingsTableModel2.SettingsTable;
            }
            set
            {
                if (this._settingsTableModel2.SettingsTable != value)
                {
                    this._settingsTableModel2.SettingsTable = value;
                }
                else
                {
                    return;
                }

                OnPropertyChanged("SettingsTable2");
            }
        }

        /// <summary>
        /// Appends general rows in a fixed order: start time, intervals, start kind, mode, channels
        /// and channel format. For body kind V it adds more rows, and it ends with auto key lock
        /// and the record count.
        /// </summary>
        private void InitData()
        {
            SettingsTable.Add(new SettingsInfo() { ItemStr = Properties.Resources.RecStartTime, ContentStr = GetStartTimeString() });

            SettingsTable.Add(new SettingsInfo() { ItemStr = Properties.Resources.RecInterval, ContentStr = _tdData.recIntervalBlock.dispData });

            SettingsTable.Add(new SettingsInfo() { ItemStr = Properties.Resources.AvrRecInterval, ContentStr = _tdData.recAvrIntervalBlock.dispData });

            SettingsTable.Add(new SettingsInfo() { ItemStr = Properties.Resources.RecStartKind, ContentStr = _tdData.recStartKindBlock.CnvEnum() });

            SettingsTable.Add(new SettingsInfo() { ItemStr = Properties.Resources.RecMode, ContentStr = _tdData.recModeBlock.CnvEnum() });

            SettingsTable.Add(new SettingsInfo() { ItemStr = Properties.Resources.RecCh, ContentStr = _tdData.recChFlagBlockList.RecChFlagStr() });

            //Enum_RecVKindBlock(録画チャンネル形式)の表示形態を変更するため、以下のように対応。
            SettingsTable.Add(new SettingsInfo() { ItemStr = Properties.Resources.RecVKind, ContentStr = _tdData.recVKindBlock_InstOrAvr.CnvEnum() });
            // An empty item label makes this row read as a second line of the channel-format entry
            // above it.
            SettingsTable.Add(new SettingsInfo() { ItemStr = "", ContentStr = _tdData.recVKindBlock_Sync.CnvEnum() });

            //マスター・スレーブモード表示
            if (_tdData.recVKindBlock_Sync.dispData == RecVKind_SyncOrASync_Enum.Douki)
            {
                // Master/slave row added only when sync mode is Douki.
                SettingsTable.Add(new SettingsInfo() { ItemStr = "", ContentStr = _tdData.recVKindBlock_MasterOrSlave.CnvEnum() });
            }

            //機種：9625の場合
            if (_tdData.bodyKindBlock.dispData == MCR4VKindEnum.V)
            {
                //プリヒート
                if (_tdData.recPreheatBlock.dispData == RecCommonFlagEnum.ON)
                {
                    //プリヒートON
                    SettingsTable.Add(new SettingsInfo() { ItemStr = Properties.Resources.Preheat, ContentStr = _tdData.recPreheatBlock.CnvEnum() });
                    // Preheat time is shown, indented under Preheat, only when preheat is ON.
                    // Otherwise a single OFF row is shown.
                    SettingsTable.Add(new SettingsInfo() { ItemStr = "  "+Properties.Resources.PreheatTime, ContentStr = _tdData.recPreheatTimeBlock.dispData + " " + Properties.Resources.TimeSec });
                }
                else
                {
                    //プリヒートOFF
                    SettingsTable.Add(new SettingsInfo() { ItemStr = Properties.Resources.Preheat, ContentStr = Properties.Resources.OFF });
                }

                #region レコーディング終了トリガー
                // The end-trigger rows, together with the preheat rows above and the filter row,
                // appear only for body kind V. A flag value of 1 means on, and any other value
                // shows a single OFF row.
                string ch = "";
                string slope = "";
                string judgeTime = "";
                string voltlevel = "";
                if (_tdData.recEndTriggerBlock_Flag.tableData == 1)
                {
                    //ON
                    ch = _tdData.recEndTriggerBlock_Ch.dispData.ToString();
                    slope = _tdData.recEndTriggerBlock_Slope.CnvEnum();
                    judgeTime = String.Format("{0:d}", _tdData.recEndTriggerBlock_EndToTime.tableData);
                    // The raw level is divided by the MicroUnit setting and shown with three
                    // decimals. A quotient of 1.5 prints as "1.500".
                    voltlevel = string.Format("{0:f3}", _tdData.recEndTriggerBlock_VoltLevel.tableData / Properties.Settings.Default.MicroUnit);

                    // Blank rows before and after the trigger block set it apart from the rest of
                    // the table.
                    SettingsTable.Add(new SettingsInfo() { ItemStr = "", ContentStr = "" });
                    SettingsTable.Add(new SettingsInfo() { ItemStr = Properties.Resources.RecEndTrigger, ContentStr = "" });
                    SettingsTable.Add(new SettingsInfo() { ItemStr = "   "+Properties.Resources.EndTrigger_Ch, ContentStr = ch });
                    SettingsTable.Add(new SettingsInfo() { ItemStr = "   "+Properties.Resources.EndTrigger_Slope, ContentStr = slope });
                    // Scaled by 1000 because SetWarnJudgeTimeStr splits a millisecond count. For
                    // example, 90 becomes 90000, which prints as "1min. 30sec. ".
                    SettingsTable.Add(new SettingsInfo() { ItemStr = "   "+Properties.Resources.EndTrigger_EndToTime, ContentStr = SetWarnJudgeTimeStr(_tdData.recEndTriggerBlock_EndToTime.tableData * 1000) });
                    SettingsTable.Add(new SettingsInfo() { ItemStr = "   "+Properties.Resources.EndTrigger_VoltLevel, ContentStr = voltlevel + " " + Properties.Resources.VoltUnit });
                    SettingsTable.Add(new SettingsInfo() { ItemStr = "", ContentStr = "" });
                }
                else
                {
                    //OFF
                    SettingsTable.Add(new SettingsInfo() { ItemStr = Properties.Resources.RecEndTrigger, ContentStr = Properties.Resources.OFF });
                }
                #endregion レコーディング終了トリガー


                SettingsTable.Add(new SettingsInfo() { ItemStr = Properties.Resources.FreqFilter, ContentStr = _tdData.recFreqFilterBlock.CnvEnum() });
            }

            SettingsTable.Add(new SettingsInfo() { ItemStr = Properties.Resources.AutoKeyLock, ContentStr = _tdData.recAutoKeyLockBlock.CnvEnum() });
            SettingsTable.Add(new SettingsInfo() { ItemStr = Properties.Resources.ToAutoKeyLockTime2, ContentStr = _tdData.recAutoKeyLockToTimeBlock.dispData + " " + Properties.Resources.TimeSec });

            //ByteCount計算
            const int HV_BYTECOUNT = 4;
            const int TC_BYTECOUNT = 2;

            // Bytes per channel per record: 4 by default and 2 for body kind TC.
            int byteCountPerOneCh = HV_BYTECOUNT;   //9625の場合

            //機種選択が９６１６の場合
            if (_tdData.bodyKindBlock.dispData == MCR4VKindEnum.TC)
            {
                byteCountPerOneCh = TC_BYTECOUNT;
            }

            int validChCount = _tdData.recChFlagBlockList.RecValidChCount();


            // Records per channel = byte count / bytes per channel / valid channels, using
            // truncating long division and shown as "records x channels". For example, 4800 bytes
            // with 4 bytes per channel and 3 channels gives "400 x 3". A zero byte count shows "0"
            // without dividing. A nonzero byte count relies on at least one valid channel.
            string recordCount = _tdData.recvByteCountBlock.tableData == 0 ? "0" : ((long)_tdData.recvByteCountBlock.tableData / byteCountPerOneCh / validChCount).ToString() + " x " + validChCount.ToString();






            SettingsTable.Add(new SettingsInfo() { ItemStr = Properties.Resources.RecDataCount, ContentStr = recordCount });


        }

        private void InitData2()
        {
        }

        /// <summary>
        /// Appends the rows for channel index chnum (0 to 3) to setInfos. The per-channel arrays in
        /// _tdData are indexed directly, so each needs an entry at that index. Body kind V gets
        /// range, warning, scaling and unit rows. Every other kind gets only the thermocouple type.
        /// </summary>
        private void ImpInitData(MyObservableCollection<IXDAZO.Model.SettingsInfo> setInfos, int chnum)
        {
            setInfos.Add(new SettingsInfo() { ItemStr = Properties.Resources.ChName, ContentStr = _tdData.recChNameBlockList.array[chnum].dispData });

            //機種：９６２５の場合などスケーリング
            if (_tdData.bodyKindBlock.dispData == MCR4VKindEnum.V)
            {
                setInfos.Add(new SettingsInfo() { ItemStr = Properties.Resources.Range, ContentStr = _tdData.recVRangeBlockList.array[chnum].dispData });

                // The span is passed unscaled, unlike the end-trigger time, which is multiplied by
                // 1000.
                setInfos.Add(new SettingsInfo() { ItemStr = Properties.Resources.WarnJugeTime, ContentStr = SetWarnJudgeTimeStr(_tdData.warnJudgeBlockList.array[chnum].recWarnJudgeSpanBlock.tableData) });
                OneWarnJudgeBlockList warnData = _tdData.warnJudgeBlockList.array[chnum];

                string strWarn = Properties.Resources.OFF;

                // A limit is shown with its volt unit only when its flag equals 1. Otherwise the
                // row reads OFF.
                if (warnData.recULimitFlagBlock.tableData == 1)
                {
                    strWarn = warnData.recULimitBlock.dispData + " " + Properties.Resources.VoltUnit;
                }
                setInfos.Add(new SettingsInfo() { ItemStr = Properties.Resources.ULimit, ContentStr = strWarn });
                setInfos.Add(new SettingsInfo() { ItemStr = "　" + Properties.Resources.WarningULTime, ContentStr = warnData.recULimitWarnStartTimeBlock.dispData });

                strWarn = Properties.Resources.OFF;
                if (warnData.recLLimitFlagBlock.tableData == 1)
                {
                    strWarn = warnData.recLLimitBlock.dispData + " " + Properties.Resources.VoltUnit;
                }
                setInfos.Add(new SettingsInfo() { ItemStr = Properties.Resources.LLimit, ContentStr = strWarn });
                setInfos.Add(new SettingsInfo() { ItemStr = "　" + Properties.Resources.WarningULTime, ContentStr = warnData.recLLimitWarnStartTimeBlock.dispData });


                // The error text stays unless the scale-change flag equals 1. When it does, the
                // text is replaced by the equation built from the slope and offset.
                strWarn = Properties.Resources.Error_EquationString;
                if (_tdData.recScaleBlockList.array[chnum].recScaleChangeFlagBlock.tableData == 1)
                {
                    OneRecScaleBlockList scaleData = _tdData.recScaleBlockList.array[chnum];

                    RecCommonFlagEnum flag = RecCommonFlagEnum.ON;
                    strWarn = MyUty.RetEquationString(scaleData.recScaleSlopeBlock.dispData, scaleData.recScaleOffsetBlock.dispData,ref flag);

                }
                setInfos.Add(new SettingsInfo() { ItemStr = Properties.Resources.ChangeScale, ContentStr = strWarn });


                //単位系設定
                string unitstr = _tdData.unitItemList.array[chnum].unitItemFileBlock.tableData != null ? _tdData.unitItemList.array[chnum].unitItemFileBlock.tableData.UnitItemStr : string.Empty;
                // Empty text when no unit file is attached to the channel.
                setInfos.Add(new SettingsInfo() { ItemStr = Properties.Resources.UnitSettings, ContentStr = unitstr });
            }
            else //Temeprature
            {
                // Any body kind other than V counts as temperature here.
                string recTCTypeStr = _tdData.recTCTypeBlockList.array[chnum].dispData;
                setInfos.Add(new SettingsInfo() { ItemStr = Properties.Resources.ThermoCoupleType, ContentStr = recTCTypeStr });
            }

            // Blank separator row. It also separates the channels once they are joined in the
            // combined table.
            setInfos.Add(new SettingsInfo() { ItemStr = "", ContentStr = "" });

        }

        /// <summary>
        /// Fills the four channel tables first, then copies their rows into the combined table in
        /// order ch1, ch2, ch3, ch4.
        /// </summary>
        private void InitDataCh()
        {
            ImpInitData(SettingsTableCh1, 0);
            ImpInitData(SettingsTableCh2, 1);
            ImpInitData(SettingsTableCh3, 2);
            ImpInitData(SettingsTableCh4, 3);

            foreach (SettingsInfo info in SettingsTableCh1)
            {
                SettingsTableAllCh.Add(info);
            }
            foreach (SettingsInfo info in SettingsTableCh2)
            {
                SettingsTableAllCh.Add(info);
            }
            foreach (SettingsInfo info in SettingsTableCh3)
            {
                SettingsTableAllCh.Add(info);
            }
            foreach (SettingsInfo info in SettingsTableCh4)
            {
                SettingsTableAllCh.Add(info);
            }

        }

        /// <summary>
        /// Splits a millisecond count into days, hours, minutes, seconds and milliseconds, printing
        /// only the nonzero parts. For example, 90061001 gives "1day(s) 1hour(s) 1min. 1sec.
        /// 1msec.". A result of 2000 gives "2sec. " with a trailing space, and 0 gives "0msec.".
        /// </summary>
        private string SetWarnJudgeTimeStr(uint judgeTime)
        {
            string judgeListStr = string.Empty;
            uint mCount = judgeTime;
            uint d, h, m, s, ms;
            string dString = string.Empty;
            string hString = string.Empty;
            string mString = string.Empty;
            string sString = string.Empty;
            string msString = string.Empty;

            // 24*60*60*1000 = 86400000 fits in int and is applied as uint. Each step subtracts the
            // whole units so that only the remainder goes on to the next one.
            d = mCount / (24 * 60 * 60 * 1000);
            mCount -= d * (24 * 60 * 60 * 1000);
            if (d != 0)
            {
                dString = string.Format("{0:d}day(s) ", d);
            }

            h = mCount / (60 * 60 * 1000);
            mCount -= h * (60 * 60 * 1000);
            if (h != 0)
            {
                hString = string.Format("{0:d}hour(s) ", h);
            }

            m = mCount / (60 * 1000);
            mCount -= m * (60 * 1000);
            if (m != 0)
            {
                mString = string.Format("{0:d}min. ", m);
            }

            s = mCount / (1000);
            mCount -= s * (1000);
            if (s != 0)
            {
                sString = string.Format("{0:d}sec. ", s);
            }

            ms = mCount;
            if (ms != 0)
            {
                msString = string.Format("{0:d}msec.", ms);
            }




            judgeListStr += (dString + hString + mString + sString + msString);
            // Empty only when every part was zero.
            if (judgeListStr.Length <= 0)
            {
                judgeListStr = "0msec.";
            }

            return judgeListStr;
        }

        /// <summary>
        /// Converts the stored start time, with its UTC offset and summer-time values, to a
        /// DateTime. The text is a date with an abbreviated month name, an unpadded day and a
        /// four-digit year, followed by the long time in the current culture.
        /// </summary>
        private string GetStartTimeString()
        {
            DateTime dtt = IXDAZO.Helper.MyCommonUty.ChgTimeSRToDateTime(_tdData.recStartTimeBlock.tableData, _tdData.recStartTimeUTCOffset.tableData, _tdData.recStartTimeSummerTime.tableData);
            System.Globalization.DateTimeFormatInfo dfi = System.Globalization.CultureInfo.CreateSpecificCulture("en").DateTimeFormat;

            // Changing the pattern affects only this freshly created culture's format object, not
            // the thread culture.
            dfi.ShortDatePattern = "MMM/d/yyyy";
            return dtt.ToString("d", dfi) + " " + dtt.ToLongTimeString();

        }


    }
}
