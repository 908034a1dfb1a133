/*
 * Holds the data behind a device and port listing: the current body info, lists of port and body
 * entries, the valid COM port names and a search result text. Every property except ComNumStr
 * raises OnPropertyChanged when its setter gets a value that differs by !=. Bindings therefore
 * refresh when a whole collection or text is replaced.
 */
using System;
using System.Windows;


using IXDAZO.Helper;
using IXDAZO.Func;
using IXDAZO.Properties;

namespace IXDAZO.ViewModel
{
    class AllBodyInfoViewModel : ViewModelBase
    {
        #region constructor
        //コンストラクタ
        public AllBodyInfoViewModel()
            : base()
        {
            // Every collection is created here, so bindings get empty lists rather than null;
            // _bodyInfoList is created at its declaration instead.
            _bodyInfoVM     = new BodyInfoViewModel();
            _aplPortInfoList = new MyObservableCollection<AplPortInfoViewModel>();
            _validComNum     = new MyObservableCollection<String>();
            // ComFlagID is a plain public field starting at 0, so changes to it raise no
            // notification.
            ComFlagID       = 0;
        }
        #endregion

        #region property
        public int ComFlagID;

        private MyObservableCollection<AplPortInfoViewModel> _aplPortInfoList;
        public MyObservableCollection<AplPortInfoViewModel> AplPortInfoList
        {
            get { return _aplPortInfoList; }

            set
            {
                if (_aplPortInfoList != value)
                {
                    _aplPortInfoList = value;
                    OnPropertyChanged("AplPortInfoList");
                }
            }

        }

        private BodyInfoViewModel _bodyInfoVM;
        public BodyInfoViewModel BodyInfoVM
        {
            get { return _bodyInfoVM; }

            set
            {
                if (_bodyInfoVM != value)
                {
                    _bodyInfoVM = value;
                    OnPropertyChanged("BodyInfoVM");
                }
            }

        }
        private MyObservableCollection<BodyInfoViewModel> _bodyInfoList = new MyObservableCollection<BodyInfoViewModel>();
        public MyObservableCollection<BodyInfoViewModel> BodyInfoList
        {
            get { return _bodyInfoList; }

            set
            {
                if (_bodyInfoList != value)
                {
                    _bodyInfoList = value;
                    OnPropertyChanged("BodyInfoList");
                }
            }

        }

        private String _autoSearchResult;
        public String AutoSearchResult
        {
            get
            {
                return _autoSearchResult;
            }

            set
            {
                if (_autoSearchResult != value)
                {
                    _autoSearchResult = value;
                    OnPropertyChanged("AutoSearchResult");
                }
            }
        }

        private MyObservableCollection<String> _validComNum;
        public MyObservableCollection<String> ValidComNum
        {
            get { return _validComNum; }

            set
            {
                if (_validComNum != value)
                {
                    _validComNum = value;
                    OnPropertyChanged("ValidComNum");
                }
            }
        }

        private String _comNumStr;
        public String ComNumStr
        {
            get
            {
                return _comNumStr;
            }

            set
            {
                if (_comNumStr != value)
                {
                    // No OnPropertyChanged here, so a bound view is not told when code changes the
                    // COM number text.
                    _comNumStr = value;
                }
            }
        }
        #endregion

    }
}
