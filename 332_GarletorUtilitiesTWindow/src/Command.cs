using System;
using System.Diagnostics;
using System.Windows.Input;

namespace Garletor.Utilities.TWindow
{
    /// <summary>
    /// Executable command
    /// </summary>
    internal class Command : ICommand
    {
        #region Properties

        private Action<object> action; 
        private Func<object, bool> func;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves both delegates null, so CanExecute always reports false.
        /// </summary>
        [DebuggerStepThrough]
        public Command()
        {

        }
        [DebuggerStepThrough]
        public Command(Action<object> execute, Func<object, bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute", "Argument is null.");
            }
            if (canExecute == null)
            {
                throw new ArgumentNullException("canExecute", "Argument is null.");
            }
            action = execute;
            func = canExecute;
        }

        #endregion

        #region ICommand Members

        /// <summary>
        /// Raised when the ability to execute the command may have changed
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Goes through CommandManager.RequerySuggested, so WPF asks CanExecute again after
            // input and focus changes. CommandManager holds these handlers only weakly.
            add
            {
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        /// <summary>
        /// Returns whether the command can be executed with the given parameter
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            if (func == null)
            {
                return false;
            }
            return func(parameter);
        }

        /// <summary>
        /// Executes command with parameter which may be null
        /// </summary>
        /// <param name="parameter"></param>
        [DebuggerStepThrough]
        public void Execute(object parameter)
        {
            action(parameter);
        }

        #endregion
    }
}
