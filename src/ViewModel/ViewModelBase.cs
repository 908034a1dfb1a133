/*
 * Base for the view models. OnPropertyChanged raises PropertyChanged with the given name, first
 * copying the handler to a local so an unsubscribe between the check and the call cannot leave it
 * null.
 */
using System.ComponentModel;

namespace IXDAZO.ViewModel
{
    /// <summary>
    /// ViewModelの基底クラス
    /// </summary>
    abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
