/*
 * Sets up the main window's data by having the emulator model fill the working data object through
 * its dummy 0x55 call. A second base object is then built from that filled object, replacing the
 * empty one from the field initializer.
 */
using IXDAZO.Helper;
using IXDAZO.Properties;
using IXDAZO.ViewModel;

namespace IXDAZO.Model
{
    /// <summary>
    /// MainWindowモデルクラス
    /// </summary>
    class MainWindowModel
    {
        #region 保持データ

        /// <summary>機器から取得したデータ格納用</summary>
        public IXDAZOData _td0482Data_Base = new IXDAZOData();
        /// <summary>データ確認用</summary>
        public IXDAZOData _td0482Data = new IXDAZOData();
        
        /// <summary>エミュレーターモデル</summary>
        public EmulatorModel emModel = new EmulatorModel();

        #endregion

        #region 生成、破棄

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainWindowModel()
        {
            emModel.GetDummyCom0x55(this._td0482Data);

            // emModel.GetDummyCom0x55() の後に -base を作成する
            this._td0482Data_Base = new IXDAZOData(this._td0482Data);
        }

        #endregion
    }
}
