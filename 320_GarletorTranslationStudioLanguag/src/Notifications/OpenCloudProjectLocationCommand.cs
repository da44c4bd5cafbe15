/*
 * Notification button that lets the user change the cloud project location. Execute shows the
 * location dialog modally. After that dialog closes, it removes its own notification from its
 * group and refreshes the project list. The group key and notification id given at construction
 * identify which notification to remove.
 */
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System;
using System.Windows;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    public class OpenCloudProjectLocationCommand : NotificationCommand
    {
        private Guid _notificationId;
        private readonly string _groupKey;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICloudProjectLocationDialog _cloudProjectLocationDialogWrapper;
        private readonly IProjectManagementService _projectManagementService;

        public OpenCloudProjectLocationCommand(
            string groupKey,
            Guid notificationId,
            IEventAggregator eventAggregator,
            string text,
            ICloudProjectLocationDialog cloudProjectLocationDialogWrapper,
            IProjectManagementService projectManagementService
         ) : base(new NotificationCommandData
        {
            CommandText = text,
            CommandToolTip = text
        })
        {
            _groupKey = groupKey;
            _notificationId = notificationId;
            _eventAggregator = eventAggregator;
            _cloudProjectLocationDialogWrapper = cloudProjectLocationDialogWrapper;
            _projectManagementService = projectManagementService;
        }

        /// <summary>
        /// Because ShowDialog blocks and returns no result, removal and refresh happen after the
        /// dialog closes, whether the user confirmed or cancelled.
        /// </summary>
        public override void Execute(object parameter)
        {
            _cloudProjectLocationDialogWrapper.ShowDialog();

            // Removes this notification from its group so the prompt does not remain after it has
            // been acted on.
            _eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
            // Reloads projects so any change in location is reflected in the project list.
            _projectManagementService.RefreshProjects();
        }
    }
}
