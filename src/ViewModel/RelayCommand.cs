/*
 * Turns a delegate into an ICommand. Execute passes its parameter straight to the delegate,
 * CanExecute always returns true, and CanExecuteChanged is never raised because availability never
 * changes.
 */
using System;
using System.Windows.Input;

namespace IXDAZO.ViewModel
{
    /// <summary>
    /// 処理をデリゲートで受け取るコマンド。常に実行可能。
    /// </summary>
    class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;

        public RelayCommand(Action<object> execute)
        {
            _execute = execute;
        }

#pragma warning disable 67
        public event EventHandler CanExecuteChanged;
#pragma warning restore 67

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
