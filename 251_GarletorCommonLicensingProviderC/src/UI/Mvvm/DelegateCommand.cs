/*
 * Wraps a parameterless action as an ICommand. The command parameter is ignored, and the command
 * never reports a change in whether it can run.
 */
using System;
using System.Windows.Input;

namespace Garletor.Common.Licensing.Provider.Core.UI.Mvvm
{
    /// <summary>
    /// A command that runs an action and can always execute.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action _execute;

        public DelegateCommand(Action execute)
        {
            _execute = execute;
        }

        /// <summary>
        /// Handlers are dropped. CanExecute never changes its answer, so there is never anything to
        /// raise.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }
}
