/*
 * Holds the rows of a two-column settings grid. The constructor leaves SettingsTable null, so a
 * caller must assign the collection before any rows can be added.
 */
using System.Windows;
using IXDAZO.Helper;


namespace IXDAZO.Model
{
    public class SettingsTableModel
    {
        /// <summary>
        /// 2次元の変更通知コレクション
        /// </summary>
        public MyObservableCollection<SettingsInfo> SettingsTable { get; set; }

        #region コンストラクタ
        public SettingsTableModel()
        { }

        #endregion

    }

    /// <summary>
    /// Gridviewの１行分の構造体
    /// </summary>
    public class SettingsInfo
    {
        public string ItemStr { get; set; }          // 1列目項目名
        public string ContentStr { get; set; }   // 2列目内容
    }


}
