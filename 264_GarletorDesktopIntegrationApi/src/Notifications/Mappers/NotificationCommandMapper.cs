/*
 * Adapts a plugin notification command to the platform NotificationCommand. Text, tooltip and icon
 * are copied into the base data once at construction. CanExecute and Execute delegate to the
 * wrapped command.
 */
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;

namespace Garletor.Desktop.IntegrationApi.Notifications.Mappers
{
    internal class NotificationCommandMapper : NotificationCommand
    {
        private readonly IStudioNotificationCommand _notificationCommand;

        /// <summary>
        /// A null command is accepted, leaving all three display fields null.
        /// </summary>
        public NotificationCommandMapper(IStudioNotificationCommand notificationCommand)
            : base(new NotificationCommandData
            {
                CommandText = notificationCommand?.CommandText,
                CommandToolTip = notificationCommand?.CommandToolTip,
                CommandIcon = notificationCommand?.CommandIcon
            })
        {
            _notificationCommand = notificationCommand;
        }

        public override bool CanExecute(object parameter)
        {
            // With no wrapped command, the command can never execute and Execute does nothing.
            return _notificationCommand != null && _notificationCommand.CanExecute(parameter);
        }

        public override void Execute(object parameter)
        {
            _notificationCommand?.Execute(parameter);
        }
    }
}
