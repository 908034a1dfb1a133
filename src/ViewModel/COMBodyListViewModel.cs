/*
 * List item for one connected body. It holds the raw value, its hex text, a save flag that starts
 * true and a label: the master text when num is zero or less, otherwise the slave text followed by
 * num. Each setter raises PropertyChanged only when the value actually changes.
 */
namespace IXDAZO.ViewModel
{
    internal class COMBodyListViewModel : ViewModelBase
    {
        public uint COMBodyList;
        private string _comBodyListStr;
        private bool _isSaveDataFlag = true;
        private string _numStr;


        public COMBodyListViewModel(int num, uint d)
        {
            NumStr = num > 0 ? Properties.Resources.SlaveValue_HalfW + num : Properties.Resources.MasterValue_HalfW;
            // Set on the field, so no change is raised; 255 gives "( FF )", and ToString returns
            // this text for display.
            _comBodyListStr = $"( {d:X} )";
            COMBodyList = d;
        }

        public string NumStr
        {
            get { return _numStr; }
            set
            {
                if (_numStr != value)
                    _numStr = value;
                else
                    return;
                OnPropertyChanged("NumStr");
            }
        }

        public string COMBodyListStr
        {
            get { return _comBodyListStr; }
            set
            {
                if (_comBodyListStr != value)
                    _comBodyListStr = value;
                else
                    return;
                OnPropertyChanged("COMBodyListStr");
            }
        }

        public bool IsSaveDataFlag
        {
            get { return _isSaveDataFlag; }
            set
            {
                if (_isSaveDataFlag != value)
                    _isSaveDataFlag = value;
                else
                    return;
                OnPropertyChanged("IsSaveDataFlag");
            }
        }

        public override string ToString()
        {
            return _comBodyListStr;
        }
    }
}
