using System;
using System.Windows;
using System.Windows.Input;
using Garletor.MultiTerm.Desktop.Platform.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Commands
{
    /// <summary>
    /// Provides ICommand implementation to close window.
    /// </summary>
    public class WindowCloseCommand : ICommand
    {
        private Window _window;

        /// <summary>
        /// Occurs when changes occur that affect whether or not the command should execute.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowCloseCommand"/> class.
        /// </summary>
        /// <param name="window">The window.</param>
        public WindowCloseCommand(Window window)
        {
            _window = window;
        }

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command.</param>
        /// <returns>
        /// <c>True</c> if this command can be executed; otherwise, false.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Defines the method that is called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.</param>
        public void Execute(object parameter)
        {
            // On the window's own thread the outcome depends on the parameter and the current
            // DialogResult; calls from any other thread are run on the window's thread.
            if (_window.Dispatcher.CheckAccess())
            {
                // Outcomes: unset result with parameter true closes with true; unset with any
                // other parameter closes with no result; false stays false; true is reassigned
                // true.
                if (_window.DialogResult != null || !(parameter is bool) || !(bool)parameter)
                {
                    if (_window.DialogResult == null)
                        _window.Close();
                    else
                    {
                        if (_window.DialogResult.HasValue && _window.DialogResult.Value.Equals(false))
                            _window.Close();
                        else
                        {
                            _window.DialogResult = true;
                            _window.Close();
                        }
                    }
                }
                else
                {
                    // WPF throws InvalidOperationException when DialogResult is set on a window
                    // not opened with ShowDialog.
                    _window.DialogResult = true;
                    _window.Close();
                }
                return;
            }

            // Invoke is synchronous, so the calling thread waits until the window has closed.
            _window.Dispatcher.Invoke(
                new Action(
                    delegate
                    {
                        Execute(parameter);
                    }));
        }

        /// <summary>
        /// Raises the can execute changed.
        /// </summary>
        public void RaiseCanExecuteChanged() => CanExecuteChanged.Raise(this);
    }
}
