/*
 * Holds the units found by a child search and keeps the owner's displayed save list in step with
 * the selection. An entry in ComBodyList is matched to the entry at the same index in the owner's
 * AllSaveDataListVM, so both lists must be filled in the same order. IsSelectHW decides whether a
 * download has any unit to work on.
 */
using IXDAZO.Helper;

namespace IXDAZO.ViewModel
{
    /// <summary>
    /// 子機サーチで見つかった本機の一覧。本機を選ぶと、画面の保存リストをその本機のものに切り替える。
    /// </summary>
    class AllCOMBodyListViewModel : ViewModelBase
    {
        private readonly MainWindowViewModel _owner;
        /// <summary>
        /// -1 means no unit is selected.
        /// </summary>
        private int _selectCOMBodyListIndex = -1;

        public AllCOMBodyListViewModel(MainWindowViewModel owner)
        {
            _owner = owner;
            ComBodyList = new MyObservableCollection<COMBodyListViewModel>();
        }

        public MyObservableCollection<COMBodyListViewModel> ComBodyList { get; private set; }

        public void AddComBodyList(COMBodyListViewModel v)
        {
            ComBodyList.Add(v);
        }

        public int SelectCOMBodyListIndex
        {
            get { return _selectCOMBodyListIndex; }
            set
            {
                if (_selectCOMBodyListIndex == value)
                    return;
                _selectCOMBodyListIndex = value;
                OnPropertyChanged("SelectCOMBodyListIndex");
                // Relies on the two lists lining up by index. An index of -1, or one past the end
                // of AllSaveDataListVM, leaves the owner's current save list unchanged.
                if (value >= 0 && value < _owner.AllSaveDataListVM.Count)
                {
                    _owner.SelectSaveDataListVM = _owner.AllSaveDataListVM[value];
                }
            }
        }

        /// <summary>選択している本機の表示文字列。未選択ならnull。</summary>
        public string SelectCOMBodyListString
        {
            get
            {
                // A -1 index, or one that is no longer inside the list, returns null instead of
                // throwing.
                if (_selectCOMBodyListIndex < 0 || _selectCOMBodyListIndex >= ComBodyList.Count)
                    return null;
                return ComBodyList[_selectCOMBodyListIndex].COMBodyListStr;
            }
        }

        /// <summary>
        /// ダウンロードする本機があるか。子機サーチをしていない(一覧が空)ときは接続中の本機が対象。
        /// </summary>
        public bool IsSelectHW()
        {
            // An empty list means no search was run, so the connected unit counts as selected.
            if (ComBodyList.Count == 0)
                return true;
            foreach (COMBodyListViewModel body in ComBodyList)
            {
                // Any single entry with IsSaveDataFlag set is enough.
                if (body.IsSaveDataFlag)
                    return true;
            }
            return false;
        }
    }
}
