/*
 * View model for one group of download-file rows and a display flag, exposed for binding. Both
 * setters raise change notification only when the value really changes. AllSelectState checks or
 * unchecks every row in the group at once.
 */
using System.Windows.Input;

using IXDAZO.Helper;


namespace IXDAZO.ViewModel
{
    class AlldlFileListViewModel : ViewModelBase
    {
        private MyObservableCollection<dlFileListViewModel> _dlList 
            = new MyObservableCollection<dlFileListViewModel>();
        public MyObservableCollection<dlFileListViewModel> DlList
        {
            get
            {
                return _dlList;
            }
            set
            {
                if (_dlList != value)
                {
                    _dlList = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("DlList");
            }
        }

        private bool _isDispFlag;
        public bool IsDispFlag
        {
            get 
            {
                return _isDispFlag;
            }
            set 
            {
                if (_isDispFlag != value)
                {
                    _isDispFlag = value;
                }
                else
                {
                    return;
                }
                OnPropertyChanged("IsDispFlag");
            }
        }

        #region コマンド関係

        private ICommand _allSelectState;
        //処理を記述する。
        public ICommand AllSelectState
        {
            get
            {
                if (_allSelectState == null)
                {
                    // The command is created on first access and reused after that.
                    _allSelectState = new RelayCommand((param) => AllSelectCommand(param));
                }
                return _allSelectState;
            }
        }

        private void AllSelectCommand(object param)
        {
            // The parameter is unboxed to RecCommonFlagEnum, so a null or any other type throws.
            // ON selects every row, and any other enum value clears them all.
            RecCommonFlagEnum flag = (RecCommonFlagEnum)param;
            foreach (dlFileListViewModel data in _dlList)
            {
                data.SelectFlag = flag == RecCommonFlagEnum.ON;
            }
        }

        #endregion

    }
}
