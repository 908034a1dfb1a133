/*
 * One unit's save list: its rows, the selected row, and comInfo identifying which unit they came
 * from. IsSelectSaveList and ClearSaveListFlag both walk the rows' ChkFlag values.
 */
using IXDAZO.Helper;
using IXDAZO.Model;

namespace IXDAZO.ViewModel
{
    /// <summary>
    /// 1台分の保存リスト
    /// </summary>
    class SaveDataListViewModel : ViewModelBase
    {
        /// <summary>
        /// Defaults to 0, the first row, rather than -1.
        /// </summary>
        private int _selectedSaveLVWIndex;

        public SaveDataListViewModel()
        {
            SaveDataLists = new MyObservableCollection<SaveDataListModel>();
            comInfo = new ComDataInfo();
        }

        public MyObservableCollection<SaveDataListModel> SaveDataLists { get; private set; }

        /// <summary>このリストの本機(シリアル番号、子機番号)</summary>
        public ComDataInfo comInfo;

        public int SelectedSaveLVWIndex
        {
            get { return _selectedSaveLVWIndex; }
            set
            {
                if (_selectedSaveLVWIndex == value)
                    return;
                _selectedSaveLVWIndex = value;
                OnPropertyChanged("SelectedSaveLVWIndex");
            }
        }

        /// <summary>
        /// チェックされた行があるか
        /// </summary>
        public bool IsSelectSaveList()
        {
            foreach (SaveDataListModel model in SaveDataLists)
            {
                // Only ON counts as checked; any other value is treated as unchecked.
                if (model.ChkFlag == RecCommonFlagEnum.ON)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// すべての行のチェックを外す
        /// </summary>
        public void ClearSaveListFlag()
        {
            foreach (SaveDataListModel model in SaveDataLists)
            {
                // Each row's setter notifies only when its value actually changes, so rows that
                // are already OFF stay quiet.
                model.ChkFlag = RecCommonFlagEnum.OFF;
            }
        }
    }
}
