/*
 * Backs one channel's warning settings for data binding. Most setters store a changed value, write
 * it into that channel's entry of the shared IXDAZOData warn-judge block list, then raise
 * PropertyChanged. Assigning an equal value does nothing. The IDataErrorInfo indexer checks the
 * upper and lower limit text against the configured voltage levels and the judge time against its
 * selected unit. Under the key AllLimitBlock it also checks that upper exceeds lower. The judge
 * time stays as text here but is stored in the block in milliseconds, and it is recomputed
 * whenever the span or the unit changes, so the two can be set in either order.
 */
using System;
using System.ComponentModel;

using IXDAZO.Helper;
using IXDAZO.Properties;
using IXDAZO.Func;

namespace IXDAZO.Model
{
    /// <summary>
    /// Starting field values (OFF, null, the millisecond unit) are never written into the block;
    /// only a setter that sees a changed value writes.
    /// </summary>
    public class WarnSettingsInfoModel : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// データコピー先
        /// </summary>
        private IXDAZOData _tdData = null;
        /// <summary>
        /// Index into warnJudgeBlockList.array. Every writing setter dereferences _tdData and this
        /// index, so the constructor must receive non-null data and an index that exists in the
        /// array.
        /// </summary>
        private int _chnum = 0;

        /// <summary>
        /// Plain auto-properties: assigning ChNumStr or IsSelected raises no PropertyChanged and
        /// writes nothing into the block.
        /// </summary>
        public string ChNumStr { get; set; }
        public Boolean IsSelected { get; set; }

        /// <summary>
        /// 記録レベル設定
        /// </summary>
        private byte _recULLimitFlag = 0;
        public byte RecULLimitFlag
        {
            get
            {
                return _recULLimitFlag;
            }
            set
            {
                // An equal value returns before both the write and the notification, so
                // reassigning the same flag never touches the block; the other setters follow the
                // same pattern.
                if (_recULLimitFlag != value)
                {

                    _recULLimitFlag = value;
                    // Writes this flag into the channel's recALLLimitFlagBlock, boxed as object.
                    _tdData.warnJudgeBlockList.array[_chnum].recALLLimitFlagBlock.SetCnvData((object)value);
                }
                else
                {
                    return;
                }
                this.OnPropertyChanged("RecULLimitFlag");
            }
        }

        /// <summary>
        /// ワーニング監視かどうか
        /// </summary>
        private RecCommonFlagEnum _warnMonitorEnum = RecCommonFlagEnum.OFF;
        public RecCommonFlagEnum WarnMonitorEnum
        {
            get
            {
                return _warnMonitorEnum;
            }
            set
            {
                // Unlike the other flag setters, this one only stores the value and notifies;
                // nothing is written into the channel's block entry.
                if (_warnMonitorEnum != value)
                {
                    _warnMonitorEnum = value;
                }
                else
                {
                    return;
                }
                this.OnPropertyChanged("WarnMonitorEnum");
            }
        }

        /// <summary>
        /// 記録Llimit設定フラグ
        /// </summary>
        private RecCommonFlagEnum _recLLimitFlag = RecCommonFlagEnum.OFF;
        public RecCommonFlagEnum RecLLimitFlag
        {
            get
            {
                return _recLLimitFlag;
            }
            set
            {
                if (_recLLimitFlag != value)
                {
                    _recLLimitFlag = value;
                    _tdData.warnJudgeBlockList.array[_chnum].recLLimitFlagBlock.SetCnvData(value);
                 }
                else
                {
                    return;
                }
                OnPropertyChanged("RecLLimitFlag");
            }
        }

        /// <summary>
        /// Held as text. The setter accepts any string, and parsing happens only in
        /// ImpValidateLimit when the indexer is queried.
        /// </summary>
        private String _recLLimitStr = null;
        /// <summary>
        /// 記録下限設定
        /// </summary>
        public String RecLLimitStr
        {
            get
            {
                return _recLLimitStr;
            }
            set
            {
                if (_recLLimitStr != value)
                {
                    _recLLimitStr = value;
                    // The same unchecked text is handed to the block's SetCnvData.
                    _tdData.warnJudgeBlockList.array[_chnum].recLLimitBlock.SetCnvData(value);
                }
                else
                {
                    return;
                }
                OnPropertyChanged("RecLLimitStr");
            }
        }

        /// <summary>
        /// 記録ULimit設定フラグ
        /// </summary>
        private RecCommonFlagEnum _recULimitFlag = RecCommonFlagEnum.OFF;
        public RecCommonFlagEnum RecULimitFlag
        {
            get
            {
                return _recULimitFlag;
            }
            set
            {
                if (_recULimitFlag != value)
                {
                    _recULimitFlag = value;
                    _tdData.warnJudgeBlockList.array[_chnum].recULimitFlagBlock.SetCnvData(value);
                }
                else
                {
                    return;
                }
                OnPropertyChanged("RecULimitFlag");
            }
        }

        private String _recULimitStr = null;
        /// <summary>
        /// 記録上限設定
        /// </summary>
        public String RecULimitStr
        {
            get
            {
                return _recULimitStr;
            }
            set
            {
                if (_recULimitStr != value)
                {
                    _recULimitStr = value;
                    _tdData.warnJudgeBlockList.array[_chnum].recULimitBlock.SetCnvData(value);
                }
                else
                {
                    return;
                }
                OnPropertyChanged("RecULimitStr");
            }
        }

        /// <summary>
        ///  監視（合否）判定時間設定
        /// </summary>
        private String _warnJudgeSpanStr = null;
        public String WarnJudgeSpanStr
        {
            get
            {
                return _warnJudgeSpanStr;
            }
            set
            {
                if (_warnJudgeSpanStr != value)
                {
                    // The millisecond value is computed with the unit selected at this moment, and
                    // again when another unit is selected.
                    _warnJudgeSpanStr = value;
                    // Assigned to tableData directly rather than through SetCnvData, so the block
                    // holds the converted millisecond figure.
                    _tdData.warnJudgeBlockList.array[_chnum].recWarnJudgeSpanBlock.tableData
                        = MyUty.RetMiliSecTime(WarnJudgeSpanStr,SelectedWarnJudgeTimeUnit); // ms(ﾐﾘ秒)で格納
                 }
                else
                {
                    return;
                }
                OnPropertyChanged("WarnJudgeSpanStr");
            }
        }

        /// <summary>
        ///  監視（合否）判定時間単位リスト
        /// </summary>
        private MyObservableCollection<String> _warnJudgeTimeUnit = null;
        public MyObservableCollection<String> WarnJudgeTimeUnit
        {
            get
            {
                return _warnJudgeTimeUnit;
            }
            set
            {
                // Replacing the list leaves SelectedWarnJudgeTimeUnit unchanged, even if the new
                // list lacks that text.
                if (_warnJudgeTimeUnit != value)
                {
                    _warnJudgeTimeUnit = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("WarnJudgeTimeUnit");
            }
        }

        /// <summary>
        ///  選択された単位名
        /// </summary>
        private string _selectedWarnJudgeTimeUnit = Resources.TimeMiliSec;
        /// <summary>
        /// Starts at the millisecond unit, which matches the first entry added by
        /// InitWarnJudgeTimeUnit.
        /// </summary>
        public String SelectedWarnJudgeTimeUnit
        {
            get
            {
                return _selectedWarnJudgeTimeUnit;
            }
            set
            {
                if (_selectedWarnJudgeTimeUnit != value)
                {
                    _selectedWarnJudgeTimeUnit = value;
                    // Stores the unit name in warnJudgeTimeUnitBlock beside the millisecond
                    // figure.
                    _tdData.warnJudgeBlockList.array[_chnum].warnJudgeTimeUnitBlock.SetCnvData(value);
                    // A null span means nothing has been entered yet, so the recompute is skipped;
                    // WarnJudgeSpanStr's setter converts with this unit once a span arrives.
                    if (_warnJudgeSpanStr != null)
                    {
                        _tdData.warnJudgeBlockList.array[_chnum].recWarnJudgeSpanBlock.tableData
                            = MyUty.RetMiliSecTime(_warnJudgeSpanStr, value); // ms(ﾐﾘ秒)で格納
                    }
                }
                else
                {
                    return;
                }
                OnPropertyChanged("SelectedWarnJudgeTimeUnit");
            }
        }

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public WarnSettingsInfoModel(IXDAZOData tdData,int chnum)
        {
            _tdData = tdData;
            _chnum = chnum;

            // Only the unit list is built here. Nothing is read back from tdData, so the
            // properties start empty whatever the block already holds.
            InitWarnJudgeTimeUnit();
        }

        /// <summary>
        ///  監視（合否）判定時間単位リクスト初期化
        /// </summary>
        private void InitWarnJudgeTimeUnit()
        {
            // Adds the units in the order milliseconds, seconds, minutes, hours, which is the
            // order a bound list shows them.
            _warnJudgeTimeUnit = new MyObservableCollection<string>();
            _warnJudgeTimeUnit.Add(Resources.TimeMiliSec);
            _warnJudgeTimeUnit.Add(Resources.TimeSec);
            _warnJudgeTimeUnit.Add(Resources.TimeMin);
            _warnJudgeTimeUnit.Add(Resources.TimeHour);
        }

        #region 実装
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the handler to a local first keeps a subscriber removed between the null
            // check and the call from causing a null invocation.
            PropertyChangedEventHandler e = this.PropertyChanged;
            if (e != null)
            {
                e(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region IDataErrorInfo メンバ
        public string Error
        {
            // Null means no object-level error; all messages come per property from the indexer.
            get { return null; }
        }

        /// <summary>
        /// 記録ULimit設定された時のエラーチェック
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                // An empty string means valid. Result never stays null, because every case assigns
                // it or throws.
                string result = null;

                switch (propertyName)
                {
                    case "RecULimitFlag":
                    case "RecULimitStr":
                        result = ValidateULimit();
                        break;
                    case "RecLLimitFlag":
                    case "RecLLimitStr":
                        result = ValidateLLimit();
                        break;
                    case "WarnJudgeSpanStr":
                        result = ValidateWarnJudgeTime();
                        break;
                    // AllLimitBlock names no property of this class; querying it runs the
                    // cross-field check in ValidateAll.
                    case "AllLimitBlock":
                        result = ValidateAll();
                        break;
                    // Any other name throws. A binding that validates an unlisted property, such
                    // as WarnMonitorEnum, raises ApplicationException instead of reporting valid.
                    default: throw new ApplicationException("Unknown Property");
                }
                return result;
            }
        }

        private string ValidateULimit()
        {
            // Checks this pair on its own; whether upper exceeds lower is left to ValidateAll.
            return ImpValidateLimit(RecULimitFlag,RecULimitStr);
        }
        private string ValidateLLimit()
        {
            return ImpValidateLimit(RecLLimitFlag, RecLLimitStr);
        }

        /// <summary>
        /// バリデートチェック
        /// </summary>
        public string ValidateAll()
        {
            // Stays empty, meaning valid, when either flag is OFF, because a one-sided limit has
            // nothing to compare.
            string result_v = "";

            if (CanLimitCompare() == true)
            {
                // Upper is checked before lower and the first message found wins. The comparison
                // runs only when both checks pass.
                result_v = ImpValidateLimit(RecULimitFlag, RecULimitStr);
                if (result_v.Length == 0)
                {
                    result_v = ImpValidateLimit(RecLLimitFlag, RecLLimitStr);
                    if (result_v.Length == 0)
                    {
                        // 最後に上下限値チェック
                        if (IsLimitCompare(Convert.ToDouble(RecULimitStr), Convert.ToDouble(RecLLimitStr)) == false)
                        {
                            // Both texts already passed double.TryParse in ImpValidateLimit, so
                            // the conversions above received valid numbers.
                            result_v = Messages.Error_Input;
                        }
                    }
                }
            }

            return result_v;
        }

        private string ImpValidateLimit(RecCommonFlagEnum flag,string lmtstr_v)
        {
            // Limits are typed in numbers MicroUnit times smaller than the configured levels. For
            // example, a MaxVoltLevel of 10,000,000 appears as 10 in the message. An entry of 10
            // scales back to 10,000,000 and passes.
            string warnMsg_v
                = string.Format(
                    Messages.Warn_Limit,
                    Settings.Default.MinVoltLevel / Settings.Default.MicroUnit,
                    Settings.Default.MaxVoltLevel / Settings.Default.MicroUnit);

            // With the flag OFF the text is ignored and an empty string is returned, even if it
            // cannot be parsed.
            if (flag == RecCommonFlagEnum.ON)
            {
                if (string.IsNullOrEmpty(lmtstr_v))
                {
                    return Messages.Warn_NoInput;
                }
                else
                {
                    double lmtd;
                    if (double.TryParse(lmtstr_v, out lmtd))
                    {

                        if (IsLimitOverRange(lmtd * Settings.Default.MicroUnit))
                        {
                            return warnMsg_v;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                    else
                    {
                        // Text that does not parse as a double, such as "abc", gets the same
                        // no-input message as an empty entry rather than a format error.
                        return Messages.Warn_NoInput;
                    }
                }
            }

            return string.Empty;

        }

        /// <summary>
        /// 記録Limit値が記録Limitレベルを超えていないかどうか
        /// 超えていた場合true
        /// </summary>
        private bool IsLimitOverRange(double lmtd)
        {

            // Both bounds are inclusive: a scaled value equal to MinVoltLevel or MaxVoltLevel is
            // in range and yields false.
            if ((lmtd < Settings.Default.MinVoltLevel) ||
                (Settings.Default.MaxVoltLevel < lmtd))
            {
                return true;
            }

            return false;
        }

        #region 記録、上下限値チェック
        /// <summary>
        /// 記録Limitの大小比較設定必要かどうか
        /// 両方設定されている場合のみ必要
        /// true : 比較可能
        /// false : 比較無意味
        /// </summary>
        private bool CanLimitCompare()
        {
            // True only when both flags are ON; any other combination makes ValidateAll skip every
            // check.
            if ((RecULimitFlag != RecCommonFlagEnum.ON) ||
                (RecLLimitFlag != RecCommonFlagEnum.ON))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 記録Limitの大小比較
        /// </summary>
        /// <returns>true:OK false:NG</returns>
        private bool IsLimitCompare(double udata, double ldata)
        {
            // Strict comparison: upper 5 with lower 5 returns false, so ValidateAll rejects equal
            // limits with Error_Input.
            if (udata > ldata)
            {
                return true;
            }
            return false;
        }

        #endregion

        /// <summary> 監視判定時間チェック </summary>
        private string ValidateWarnJudgeTime()
        {
            uint numVal = 0;

            string shouldWarnMsg = string.Format(Messages.Warn_JudgeTime, 1, Settings.Default.MaxWarnJudgeTime);

            // 監視判定時間
            if (RecULimitFlag == RecCommonFlagEnum.ON ||
                RecLLimitFlag == RecCommonFlagEnum.ON)
            {
                // A judge time is required only while at least one limit flag is ON; with both
                // OFF, any text passes, even invalid text.
                if (string.IsNullOrEmpty(WarnJudgeSpanStr))
                {
                    return Messages.Warn_NoInput;
                }
                else if (uint.TryParse(WarnJudgeSpanStr, out numVal))
                {
                    // The range check takes the selected unit as well as the number, so the value
                    // is judged in that unit.
                    if (false == MyUty.IsJudgeTimeLimit(numVal, SelectedWarnJudgeTimeUnit))
                    {
                        return Messages.Error_Input;
                    }
                }
                else
                {
                    // Text that uint.TryParse rejects, such as "1.5" or "-3", lands here.
                    return Messages.Error_Input;
                }
            }

            return string.Empty;
        }
        #endregion
    }
}
