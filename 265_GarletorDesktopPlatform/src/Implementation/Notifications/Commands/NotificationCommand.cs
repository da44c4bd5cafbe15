using System;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Commands
{
	/// <summary>
	/// Base of the commands behind notification buttons and links; it can always run unless a
	/// derived command says otherwise.
	/// </summary>
	public abstract class NotificationCommand : INotificationCommand
	{
		protected NotificationCommand()
		{
		}

		protected NotificationCommand(NotificationCommandData commandData)
		{
			CommandData = commandData;
		}

		public event EventHandler CanExecuteChanged;

		public NotificationCommandData CommandData { get; set; }

		public virtual bool CanExecute(object parameter)
		{
			return true;
		}

		public abstract void Execute(object parameter);

		protected void OnCanExecuteChanged()
		{
			CanExecuteChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
