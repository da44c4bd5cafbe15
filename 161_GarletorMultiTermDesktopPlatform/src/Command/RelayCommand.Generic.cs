using System;
using System.Windows.Input;

namespace Garletor.MultiTerm.Desktop.Platform.WPF.Command
{
	/// <summary>
	/// A command that runs an action on its parameter; it can run whenever its condition on the parameter, if any,
	/// holds. A missing parameter is passed on as the default of <typeparamref name="T"/>.
	/// </summary>
	public class RelayCommand<T> : ICommand
	{
		private readonly Action<T> _execute;
		private readonly Func<T, bool> _canExecute;
		private EventHandler _canExecuteChanged;

		public RelayCommand(Action<T> execute, Func<T, bool> canExecute = null)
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
			return _canExecute == null || _canExecute(Convert(parameter));
		}

		public void Execute(object parameter)
		{
			if (CanExecute(parameter))
			{
				_execute(Convert(parameter));
			}
		}

		public void RaiseCanExecuteChanged()
		{
			_canExecuteChanged?.Invoke(this, EventArgs.Empty);
		}

		private static T Convert(object parameter)
		{
			return parameter == null ? default(T) : (T)parameter;
		}
	}
}
