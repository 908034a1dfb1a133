/*
 * Exposes a port's COM number and serial number for binding.
 */
using IXDAZO.Model;


namespace IXDAZO.ViewModel
{
    class AplPortInfoViewModel : ViewModelBase
    {
        int _comNumber;
        uint _serialNumber;

        #region プロパティ
        /// <summary>
        /// Raises PropertyChanged only when the value actually changes.
        /// </summary>
        public int ComNumber
        {
            get { return _comNumber; }
            set
            {
                if (_comNumber != value)
                {
                    _comNumber = value;
                    OnPropertyChanged("ComNumber");
                }
            }
        }
        /// <summary>
        /// Unlike ComNumber, this raises PropertyChanged on every set, even when the value is
        /// unchanged.
        /// </summary>
        public uint SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                if (_serialNumber != value)
                {
                    _serialNumber = value;
                }
                OnPropertyChanged("SerialNumber");
            }
        }
        #endregion
    }
}
