/*
 * Wraps delegates as a WPF ICommand: Execute runs the action, and CanExecute asks the predicate,
 * treating a null predicate as always enabled.
 */
using System;
using System.Windows.Input;

namespace Garletor.Common.Licensing.NetworkLicenseServer.ViewModel.Common
{
    public class Command : ICommand
    {
        #region Fields

        readonly Predicate<object> canExecute;
        readonly Action<object> action;

        #endregion

        #region Constructors

        public Command(Action<object> action, Predicate<object> canExecute)
        {
            this.canExecute = canExecute;
            this.action = action;
        }

        #endregion

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(parameter);
        }

        /// <summary>
        /// Handlers go to CommandManager.RequerySuggested only when a predicate exists, so a
        /// command without one never signals a change.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { if (this.canExecute != null) CommandManager.RequerySuggested += value; }
            remove { if (this.canExecute != null) CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            // The constructor does not check action, so a null action throws here.
            action(parameter);
        }
    }
}
