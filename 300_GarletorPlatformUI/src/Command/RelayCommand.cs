using System;
using System.Windows.Input;

namespace Garletor.Platform.UI.Command
{
	/// <summary>
	/// A command that runs an action; it can run whenever its condition, if any, holds. WPF asks again whether it can
	/// run on every requery, and at once when <see cref="RaiseCanExecuteChanged"/> is called.
	/// </summary>
	public class RelayCommand : ICommand
	{
		private readonly Action _execute;
		private readonly Func<bool> _canExecute;
		private EventHandler _canExecuteChanged;

		public RelayCommand(Action execute, Func<bool> canExecute = null)
		{
			_execute = execute ?? throw new ArgumentNullException(nameof(execute));
			_canExecute = canExecute;
		}

		public event EventHandler CanExecuteChanged
		{
			add
			{
				_canExecuteChanged += value;
				CommandManager.RequerySuggested += value;
			}
			remove
			{
				_canExecuteChanged -= value;
				CommandManager.RequerySuggested -= value;
			}
		}

		public bool CanExecute(object parameter)
		{
			return _canExecute == null || _canExecute();
		}

		public void Execute(object parameter)
		{
			if (CanExecute(parameter))
			{
				_execute();
			}
		}

		public void RaiseCanExecuteChanged()
		{
			_canExecuteChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
