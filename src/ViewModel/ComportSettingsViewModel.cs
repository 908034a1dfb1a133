/*
 * Dialog view model holding a list of port names, a selected index that starts at 0 and a link to
 * the shared AllBodyInfoVM; each setter notifies only on change. CloseCommand raises RequestClose,
 * so the view model never touches a window and a view closes itself by handling that event.
 */
using System;
using System.Windows.Input;
using IXDAZO.Helper;

namespace IXDAZO.ViewModel
{
    internal class ComportSettingsViewModel : ViewModelBase
    {
        private AllBodyInfoViewModel _allBodyInfoVM;
        private ICommand _close;

        private MyObservableCollection<string> _comportList;
        private int _selectedCombIndex;

        public ComportSettingsViewModel()
        {
            _comportList = new MyObservableCollection<string>();

            _selectedCombIndex = 0;
        }

        public AllBodyInfoViewModel AllBodyInfoVM
        {
            get { return _allBodyInfoVM; }
            set
            {
                if (_allBodyInfoVM != value)
                    _allBodyInfoVM = value;
                else
                    return;
                OnPropertyChanged("AllBodyInfoVM");
            }
        }

        public MyObservableCollection<string> ComportList
        {
            get { return _comportList; }
            set
            {
                if (_comportList != value)
                    _comportList = value;
                else
                    return;
                OnPropertyChanged("ComportList");
            }
        }

        public int SelectedCombIndex
        {
            get { return _selectedCombIndex; }
            set
            {
                if (_selectedCombIndex != value)
                    _selectedCombIndex = value;
                else
                    return;
                OnPropertyChanged("SelectedCombIndex");
            }
        }

        public event EventHandler RequestClose;

        private void OnRequestClose()
        {
            // Copying the delegate first means a handler removed after the null check cannot turn
            // the call into a call on null.
            EventHandler handler = RequestClose;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }


        public ICommand CloseCommand
        {
            get
            {
                // Built on first read and cached, so every binding gets the same command; the
                // command parameter is ignored.
                if (_close == null)
                    _close = new RelayCommand(par => Close()); //OKを押されたらWindow Close！
                return _close;
            }
        }

        private void Close()
        {
            OnRequestClose();
        }
    }
}
