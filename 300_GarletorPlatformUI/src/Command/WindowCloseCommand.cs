/*
 * Command that ends a window from any thread by marshalling to the window's dispatcher. It then
 * either sets DialogResult or calls Close, depending on the current result and the parameter.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Platform.UI.Command
{
	public class WindowCloseCommand : ICommand
	{
		private readonly Window _window;

		public WindowCloseCommand(Window window)
		{
			_window = window;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{

			if (_window.Dispatcher.CheckAccess())
			{
				FancyClose(parameter);
				return;
			}
			_window.Dispatcher.Invoke(() => { FancyClose(parameter); });
		}

		private void FancyClose(object parameter)
		{
			// With no result yet and a parameter of true, it sets DialogResult to true, which
			// closes a modal dialog. With no result otherwise, it calls Close. A result of false
			// also calls Close, and a result of true is set to true again.
			if (!_window.DialogResult.HasValue && parameter is bool && (bool)parameter)
			{
				_window.DialogResult = true;
				return;
			}

			if (!_window.DialogResult.HasValue)
			{
				_window.Close();
				return;
			}

			if (_window.DialogResult.HasValue)
			{
				if (_window.DialogResult.Value.Equals(false))
				{
					_window.Close();
					return;
				}
			}
			_window.DialogResult = true;
		}

		public void RaiseCanExecuteChanged()
		{
			CanExecuteChanged.Raise(this);
		}
	}
}
