/*
 * Builds one scale-settings view model per channel and refreshes them from an IXDAZOData snapshot.
 * The constructor adds channels in order 0 to ChCount-1. SetToControl relies on that order and
 * pairs item n with entry n of the scale and unit arrays. For each channel it loads the scale
 * flag, then the scale elements, then the file and LCD unit strings. A blank unit falls back to
 * volt defaults when scaling is off.
 */
using System.Windows;
using System.Xml.Serialization;
using IXDAZO.Func;
using IXDAZO.Helper;
using IXDAZO.Model;
using IXDAZO.Properties;


namespace IXDAZO.ViewModel
{
    class ScaleAndUnitAllInfoViewModel : ObservableNotifiableCollection<ScaleSettingsViewModel>
    {
        public ScaleAndUnitAllInfoViewModel(IXDAZOData d, SrUnitItemTables srLCD, SrUnitItemTables_File sr)
        {
            for (int i = 0; i < Settings.Default.ChCount; i++)
                InitControl(d, i, srLCD, sr);
        }

        /// <summary>
        /// recScaleBlockList and unitItemList must each hold at least as many entries as this
        /// collection, or the indexing throws.
        /// </summary>
        public void SetToControl(IXDAZOData tdData)
        {
            int idx = 0;

            foreach (var control in this)
            {
                // 換算対象のCh毎に設定されている演算方法を取得
                control.RecScaleSetFlagEnum =
                    (Helper.RecCommonFlagEnum)tdData.recScaleBlockList.array[idx].recScaleChangeFlagBlock.tableData;

                
                control.ChgScaleSettingsVM.SetToControl(tdData);    // 換算要素
                // ファイルの物理量単位情報
                OneUnitItemList oneItem = tdData.unitItemList.array[idx];
                // A null file table gives an empty UnitItemString. A blank one becomes "V" only
                // while RecScaleSetFlagEnum, assigned at the top of the loop, is OFF, so that
                // assignment must stay before these checks.
                if (oneItem.unitItemFileBlock.tableData != null)
                {
                    control.SelectCombFileString = oneItem.unitItemFileBlock.tableData;
                    // 単位情報が空欄、且つ、換算（演算）機能がＯＦＦの場合はV
                    if (control.SelectCombFileString.UnitItemStr.Length == 0 && 
                        control.RecScaleSetFlagEnum == RecCommonFlagEnum.OFF)
                        control.SelectCombFileString = 
                            new UnitItemString() { UnitItemStr = "V" };
                }
                else
                    control.SelectCombFileString = new UnitItemString();

                // LCD表示用の単位情報
                if (oneItem.unitItemLCDBlock.tableData != null)
                {
                    control.SelectCombLCDString = oneItem.unitItemLCDBlock.tableData;
                    // LCD表示用の単位情報が空欄、且つ、換算（演算）機能がＯＦＦの場合はデフォルト値
                    if (UnitItemTables.IsEmpty(control.SelectCombLCDString) && 
                        control.RecScaleSetFlagEnum == RecCommonFlagEnum.OFF)
                        control.SelectCombLCDString = 
                            MyUty.CreateDefVoltUnitTables();
                }
                else
                    control.SelectCombLCDString = new UnitItemTables();

                idx++;
            }
        }

        #region 初期化メソッド

        /// <summary>
        /// chnum is zero-based and the label is one-based, so chnum 0 gives "Ch.1". The same label
        /// is put on both the info model and the view model.
        /// </summary>
        void InitControl(IXDAZOData d, int chnum, SrUnitItemTables srLCD, SrUnitItemTables_File sr)
        {
            var wInfo = new ScaleSettingsInfoModel(d, chnum)
            {
                ChNumStr = "Ch." + (chnum + 1).ToString(),
                ScaleEquationData = new ScaleEquationData(1.0, 0.0, Helper.RecCommonFlagEnum.ON),
            };
            var scaleVM = new ScaleSettingsViewModel(wInfo, d, chnum, srLCD, sr);

            scaleVM.ChNumStr = "Ch." + (chnum + 1).ToString();
            Add(scaleVM);
        }
        #endregion
    }
}
