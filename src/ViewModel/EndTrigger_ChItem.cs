/*
 * Holds a name and a check flag as an item a view can bind to. Only changes to the check flag
 * raise PropertyChanged, so bound controls refresh when it flips.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;

namespace IXDAZO.ViewModel
{
    class EndTrigger_ChItem:INotifyPropertyChanged
    {

        
        private string _name;
        private bool _checkState;
    
        public string Name
        {
            get { return _name; }
            set
            {
                // No notification is raised here, so a binding will not see a Name assigned after
                // it first reads it.
                _name = value;
            }
        }

        public bool CheckState
        {
            get { return _checkState; }
            set
            {
                // Assigning the current value returns early, so no event fires for it.
                if (_checkState != value)
                {
                    _checkState = value;

                }
                else
                {
                    return;
                }
                OnPropertyChanged("CheckState");
            }
        }



        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, and raising is skipped.
            if (PropertyChanged != null)
            {

                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));


            }
        }
    }
}
