/*
 * Closes a window or sets its dialog result, depending on the parameter and the current
 * DialogResult. Calls made from another thread are run on the window's thread.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Desktop.Platform.WPF.Command
{
	public class WindowCloseCommand : ICommand
	{
		private readonly Window _window;
		public event EventHandler CanExecuteChanged;

		public WindowCloseCommand(Window window)
		{
			_window = window;
		}

		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{		
			if (_window.Dispatcher.CheckAccess())
			{
				// The outcomes are: no result and parameter true sets DialogResult to true; no
				// result with any other parameter closes the window; a false result closes it; a
				// true result is set to true again.
				if(!_window.DialogResult.HasValue && parameter is bool result && result == true)
					_window.DialogResult = true;
				else if	(!_window.DialogResult.HasValue)
					_window.Close();
				else if(_window.DialogResult.HasValue && _window.DialogResult.Value.Equals(false))
					_window.Close();
				else
					_window.DialogResult = true;
			}
			else
			{
				// From another thread the call is run on the window's thread, with the same outcomes.
				_window.Dispatcher.Invoke( () => { Execute(parameter); });
			}
		}

		public void RaiseCanExecuteChanged()
		{
			CanExecuteChanged?.Raise(this);
		}
	}
}
