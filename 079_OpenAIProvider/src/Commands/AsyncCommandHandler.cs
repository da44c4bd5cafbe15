/*
 * Wraps an asynchronous delegate as a WPF command that refuses to run again while an earlier run
 * is still awaiting. When a run starts and when it ends, bound controls are asked to requery
 * whether the command is enabled.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace OpenAI.Provider.Commands
{
    public class AsyncCommandHandler : ICommand
    {
        private readonly Func<object, Task> _execute;
        private readonly Predicate<object> _canExecute;
        private bool _isExecuting;

        public event EventHandler CanExecuteChanged
        {
            // Forwarding to RequerySuggested lets the InvalidateRequerySuggested calls in Execute
            // reach every subscriber.
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public AsyncCommandHandler(Func<object, Task> execute, Predicate<object> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return !_isExecuting && (_canExecute == null || _canExecute(parameter));
        }

        public async void Execute(object parameter)
        {
            if (!CanExecute(parameter)) return;

            // Setting this before the await makes CanExecute return false during the run, which
            // disables bound controls and blocks re-entry. The finally block clears it even if the
            // delegate throws.
            _isExecuting = true;
            CommandManager.InvalidateRequerySuggested();

            try
            {
                await _execute(parameter);
            }
            finally
            {
                _isExecuting = false;
                CommandManager.InvalidateRequerySuggested();
            }
        }
    }
}
