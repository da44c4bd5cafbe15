/*
 * Implements ICommand by handing Execute and CanExecute to delegates given at construction.
 * CanExecuteChanged subscriptions go straight to CommandManager.RequerySuggested, so WPF
 * re-queries availability on its own schedule.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace Garletor.Utilities.TWindow
{
    internal class Command : ICommand
    {
        #region Public Events
        /// <summary>
        /// No handler list is kept here; WPF raises RequerySuggested itself, for example after
        /// input or focus changes.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
        #endregion

        #region Fields
        private Action<object> action;
        private Func<object, bool> func;
        #endregion

        #region Constructors
        /// <summary>
        /// Executes an action.
        /// </summary>
        [DebuggerStepThrough]
        public Command()
        {
        }
        /// <summary>
        /// Executes a Delegate with execute action and can execute parameter.
        /// </summary>
        /// <param name="execute">The execute action.</param>
        /// <param name="canExecute">The can execute.</param>
        [DebuggerStepThrough]
        public Command(Action<object> execute, Func<object, bool> canExecute)
        {
            // Both delegates are required, and neither field is set unless both checks pass.
            if (execute == null) { throw new ArgumentNullException("execute", "Argument is null."); }
            if (canExecute == null) { throw new ArgumentNullException("canExecute", "Argument is null."); }
            action = execute;
            func = canExecute;
        }
        #endregion

        #region Public Methods
        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // After the parameterless constructor func is null, so the command reports false and
            // stays disabled.
            return func == null ? false : func(parameter);
        }
        [DebuggerStepThrough]
        public void Execute(object parameter)
        {
            action(parameter);
        }
        #endregion
    }
}
