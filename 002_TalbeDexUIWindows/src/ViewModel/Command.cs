/*
 * A minimal ICommand that runs the stored action on every Execute and ignores the parameter.
 * CanExecute always returns true, and nothing here raises CanExecuteChanged.
 */
using System;
using System.Windows.Input;

namespace TalbeDex.UI.Windows.ViewModel
{
    internal sealed class Command : ICommand
    {
        private Action _action;

        public Command(Action action)
        {
            _action = action;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            _action();
        }
    }
}
