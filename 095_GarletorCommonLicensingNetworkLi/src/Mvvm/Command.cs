/*
 * Implements ICommand by wrapping an action to run and an optional predicate that decides whether
 * it may run. With no predicate the command is always enabled and CanExecuteChanged handlers are
 * never attached. With a predicate, handlers are attached to CommandManager.RequerySuggested, so
 * WPF re-checks the predicate on its own input cycle.
 */
using System;
using System.Windows.Input;

namespace Garletor.Common.Licensing.NetworkLicenseServer.Mvvm
{
	public class Command : ICommand
	{
		private readonly Predicate<object> _canExecute;
		private readonly Action<object> _action;

		public Command(Action<object> action, Predicate<object> canExecute)
		{
			_canExecute = canExecute;
			_action = action;
		}

		public Command(Action<object> action) : this(action, null)
		{
		}

		public bool CanExecute(object parameter)
		{
			return _canExecute == null || _canExecute(parameter);
		}

		public event EventHandler CanExecuteChanged
		{
			add
			{
				if (_canExecute != null)
				{
					CommandManager.RequerySuggested += value;
				}
			}
			remove
			{
				if (_canExecute != null)
				{
					CommandManager.RequerySuggested -= value;
				}
			}
		}

		public void Execute(object parameter)
		{
			_action(parameter);
		}
	}
}
