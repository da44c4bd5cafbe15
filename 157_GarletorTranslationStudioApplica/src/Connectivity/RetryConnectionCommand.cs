/*
 * Provides the Retry command that a notification can offer: running it shows a status message in
 * the active window, pings the service, ignores any exception the ping throws and then clears the
 * message.
 */
using System;
using System.Drawing;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;

namespace Garletor.TranslationStudio.Application.Connectivity
{
    public class RetryConnectionCommand : INotificationCommand
    {
        private readonly IStudioBFFService _studioBFFService;

        public RetryConnectionCommand(IStudioBFFService studioBFFService)
        {
            _studioBFFService = studioBFFService;
        }

        /// <summary>
        /// The setter discards any value, so the text always comes from the string resources.
        /// </summary>
        public string CommandText
        {
            get => StringResources.Connectivy_Retry;
            set
            {
            }
        }

        public string CommandToolTip
        {
            get => StringResources.Connectivy_Retry;
            set
            {
            }
        }

        public Icon CommandIcon { get; set; }

        /// <summary>
        /// The text and tool tip the notification shows for the command, from the string resources.
        /// </summary>
        public NotificationCommandData CommandData { get; set; } = new NotificationCommandData
        {
            CommandText = StringResources.Connectivy_Retry,
            CommandToolTip = StringResources.Connectivy_Retry
        };

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Returns true for every parameter, so the command can always be run.
        /// </summary>
        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter)
        {
            try
            {
                // The message is set before the ping so that it is visible while the attempt runs.
                StudioPlatform.Studio.ActiveWindow.StatusMessage = StringResources.Connectivy_TryingToEstablish;

                _studioBFFService.Ping();
            }
            catch
            {
                // Do nothing
            }
            finally
            {
                // Runs whether the ping succeeds or throws, so the status message is always
                // cleared afterwards.
                StudioPlatform.Studio.ActiveWindow.StatusMessage = string.Empty;
            }
        }
    }
}
