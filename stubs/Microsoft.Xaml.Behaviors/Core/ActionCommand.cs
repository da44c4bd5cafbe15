// Stand-in for Microsoft.Xaml.Behaviors.Core.ActionCommand (XAML behaviours library): a command that runs a delegate.
using System;
using System.Windows.Input;

namespace Microsoft.Xaml.Behaviors.Core
{
	public sealed class ActionCommand : ICommand
	{
		private readonly Action _action;
		private readonly Action<object> _objectAction;

		public ActionCommand(Action action)
		{
			_action = action;
		}

		public ActionCommand(Action<object> objectAction)
		{
			_objectAction = objectAction;
		}

		/// <summary>
		/// Never raised: the command can always execute.
		/// </summary>
		public event EventHandler CanExecuteChanged
		{
			add { }
			remove { }
		}

		public bool CanExecute(object parameter) => true;

		public void Execute(object parameter)
		{
			if (_objectAction != null)
			{
				_objectAction(parameter);
			}
			else
			{
				_action?.Invoke();
			}
		}
	}
}
