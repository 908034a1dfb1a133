/*
 * Pairs a menu caption with the command it runs. Both are set once in the constructor and never
 * change, so no notification is needed.
 */
using System.Windows.Input;

namespace IXDAZO.ViewModel
{
    /// <summary>
    /// メニューに表示する名前とコマンド
    /// </summary>
    class CommandViewModel : ViewModelBase
    {
        public CommandViewModel(string displayName, ICommand command)
        {
            DisplayName = displayName;
            Command = command;
        }

        public string DisplayName { get; private set; }

        public ICommand Command { get; private set; }
    }
}
