/*
 * Holds one warning-settings view model per channel and reloads them from the warning-judge blocks
 * of an IXDAZOData. SetToControl walks the items in the order the constructor added them and reads
 * warnJudgeBlockList entry n for item n. For each item it sets the limits, the limit flags, the
 * warning start times, and the judgement span with its unit. It clears IsDataChanged_Warn after
 * that.
 */
using IXDAZO.Func;
using IXDAZO.Helper;
using IXDAZO.Model;
using IXDAZO.Properties;


namespace IXDAZO.ViewModel
{
    class WarnAllSettingsInfoViewModel : ObservableNotifiableCollection<WarnSettingsInfoViewModel>
    {
        /// <summary>
        /// Each InitControl call overwrites this, so after construction it refers to the last
        /// channel's model.
        /// </summary>
        public WarnSettingsInfoModel wInfo;

        public WarnAllSettingsInfoViewModel(IXDAZOData d)
        {
            for (int i = 0; i < Settings.Default.ChCount; i++)
                InitControl(d, i);
        }

        public bool IsDataChanged_Warn { get; set; }

        public void SetToControl(IXDAZOData tdData)
        {
            int idx = 0;

            foreach (var control in this)
            {
                OneWarnJudgeBlockList oneJudge = tdData.warnJudgeBlockList.array[idx];

                // 上限値・下限値
                control.RecLLimitStr = oneJudge.recLLimitBlock.dispData;
                control.RecULimitStr = oneJudge.recULimitBlock.dispData;

                // bit0:下限値リミッタ bit1:上限値リミッタ
                byte limitFlag = oneJudge.recALLLimitFlagBlock.tableData;
                // With limitFlag 0x02, the lower limit is OFF and the upper ON, so WarnMonitorEnum
                // is ON. With 0x00 all three are OFF.
                control.RecLLimitFlag = (limitFlag & 0x01) == 0 ? RecCommonFlagEnum.OFF : RecCommonFlagEnum.ON;
                control.RecULimitFlag = (limitFlag & 0x02) == 0 ? RecCommonFlagEnum.OFF : RecCommonFlagEnum.ON;
                control.WarnMonitorEnum =
                    (control.RecLLimitFlag == RecCommonFlagEnum.ON || control.RecULimitFlag == RecCommonFlagEnum.ON)
                    ? RecCommonFlagEnum.ON : RecCommonFlagEnum.OFF;

                // 警報開始時間
                control.WarnUTimeStr = oneJudge.recULimitWarnStartTimeBlock.dispData;
                control.WarnLTimeStr = oneJudge.recLLimitWarnStartTimeBlock.dispData;
                // A start time of "0" is shown as Resources.Invalid_Data_String instead of the
                // number.
                if (control.WarnUTimeStr == "0")
                    control.WarnUTimeStr = Resources.Invalid_Data_String;
                if (control.WarnLTimeStr == "0")
                    control.WarnLTimeStr = Resources.Invalid_Data_String;

                // 判定時間
                string timeUnit = "";
                uint judgeSpan = oneJudge.recWarnJudgeSpanBlock.tableData;
                // The helper may rewrite judgeSpan through ref and supplies the unit text. The
                // view shows both as returned, and SetRecWarnJudgeSpanStrEnable runs only after
                // both are set.
                MyUty.RetInitAdjustTimeInfo(true, ref judgeSpan, out timeUnit);
                control.SelectedWarnJudgeTimeUnit = timeUnit;
                control.WarnJudgeSpanStr = judgeSpan.ToString();
                control.SetRecWarnJudgeSpanStrEnable();

                idx++;
            }
            IsDataChanged_Warn = false;
        }

        #region 初期化メソッド

        void InitControl(IXDAZOData d, int chnum)
        {
            wInfo = new WarnSettingsInfoModel(d, chnum)
            {
                ChNumStr = "Ch." + (chnum + 1).ToString(),
            };
            Add(new WarnSettingsInfoViewModel(wInfo));
        }
        #endregion
    }
}
