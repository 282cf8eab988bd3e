/*
 * Wraps two delegates as an ICommand. CanExecute asks canExecute and ignores the parameter.
 * Execute re-checks it before passing the parameter to execute, so a disabled command does nothing
 * even when invoked directly.
 */
using System;
using System.Windows.Input;

namespace Beetle.Sl.EditorControl.Core
{
    /// <summary>
    /// Runs execute with the command parameter when canExecute allows it.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Func<bool> canExecute;

        public DelegateCommand(Action<object> execute, Func<bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // A null canExecute leaves the command always enabled.
            return canExecute == null || canExecute();
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                execute(parameter);
            }
        }
    }
}
