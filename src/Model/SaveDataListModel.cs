/*
 * Represents one row of a unit's save list. Only ChkFlag raises a change notification through
 * ViewModelBase, while the other properties are plain and are filled in when the row is built.
 */
using IXDAZO.Helper;
using IXDAZO.ViewModel;

namespace IXDAZO.Model
{
    /// <summary>
    /// 保存リストの1行(本機の記録1件)。番号0は記録中のデータ。
    /// </summary>
    class SaveDataListModel : ViewModelBase
    {
        private RecCommonFlagEnum _chkFlag;

        /// <summary>チェックボックスのチェック状態</summary>
        public RecCommonFlagEnum ChkFlag
        {
            get { return _chkFlag; }
            set
            {
                // Assigning the same value returns early, so no redundant notification is raised.
                if (_chkFlag == value)
                    return;
                _chkFlag = value;
                OnPropertyChanged("ChkFlag");
            }
        }

        /// <summary>本機の記録番号</summary>
        public int SaveDataNumber { get; set; }

        /// <summary>記録の設定内容</summary>
        public SettingsTableViewModel SettingsTableVM { get; set; }

        /// <summary>記録開始時刻の文字列</summary>
        public string SaveRecStartTime { get; set; }

        /// <summary>記録中のデータがあるか</summary>
        public bool CrtDataExistFlag { get; set; }

        /// <summary>
        /// 記録中の行(番号0)で、記録中のデータがないか
        /// </summary>
        public bool IsStopCrtData()
        {
            // Only row 0 can return true; every numbered record returns false whatever
            // CrtDataExistFlag holds.
            return SaveDataNumber == 0 && !CrtDataExistFlag;
        }
    }
}
