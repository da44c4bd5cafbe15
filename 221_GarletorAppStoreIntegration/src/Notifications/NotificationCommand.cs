/*
 * Wraps a delegate as the studio's command interface. CanExecute is always true and
 * CanExecuteChanged is never raised here, so the button stays enabled, and Execute calls the
 * delegate and ignores its parameter.
 */
using System;
using System.Drawing;
using Garletor.Desktop.IntegrationApi.Interfaces;

namespace Garletor.AppStoreIntegration.Notifications
{
    /// <summary>
    /// A notification button or link that runs the action it was made with.
    /// </summary>
    public class NotificationCommand : IStudioNotificationCommand
    {
        private readonly Action _action;

        public NotificationCommand(Action action)
        {
            // Rejecting null here lets Execute call the action without a check.
            _action = action ?? throw new ArgumentNullException(nameof(action));
        }

        public event EventHandler CanExecuteChanged;

        public string CommandText { get; set; }

        public string CommandToolTip { get; set; }

        public Icon CommandIcon { get; set; }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _action();
        }
    }
}
