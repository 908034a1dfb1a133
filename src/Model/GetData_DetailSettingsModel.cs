/*
 * Holds the save folder and read-option flag for data fetching, seeded from the application
 * settings when constructed.
 */
using IXDAZO.Helper;
using IXDAZO.Properties;


namespace IXDAZO.Model
{
    class GetData_DetailSettingsModel
    {
        #region メンバ

        GetDataDetailSettingsEnum _detailFlag;
        string _saveFolderName;

        #endregion

        #region コンストラクタ

        public GetData_DetailSettingsModel()
        {
            // 保存先フォルダ名の取得(設定ファイルの値)
            _saveFolderName = Settings.Default.DefSaveFileFolder;
            // An empty configured folder falls back to the user's Personal (My Documents) folder.
            if (_saveFolderName.Length == 0)
                // マイドキュメントを保存先とする
                _saveFolderName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            // 読込みオプションの初期値
            _detailFlag = (GetDataDetailSettingsEnum)Settings.Default.GetDataSaveFlag;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// These setters only store the value: they raise no change notification and do not write
        /// back to Settings.
        /// </summary>
        public GetDataDetailSettingsEnum DetailFlag
        {
            get { return _detailFlag; }
            set
            {
                if (_detailFlag != value)
                {
                    _detailFlag = value;
                }
            }
        }

        public string SaveFolderName
        {
            get { return _saveFolderName; }
            set
            {
                if (_saveFolderName != value)
                {
                    _saveFolderName = value;
                }
            }
        }
        #endregion
    }
}
