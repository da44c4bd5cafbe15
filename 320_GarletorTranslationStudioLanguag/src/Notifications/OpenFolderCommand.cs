/*
 * Notification command, labelled with a fixed resource string, that starts the stored path through
 * Process.Start and then publishes an event that removes its notification from the group. The
 * removal event is published only after Process.Start returns.
 */
using System;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using System.Diagnostics;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    internal class OpenFolderCommand : NotificationCommand
    {
        private readonly string _groupKey;
        private Guid _notificationId;
        private readonly IEventAggregator _eventAggregator;
        private readonly string _path;

        /// <summary>
        /// The path is stored as given and is only used when the command runs.
        /// </summary>
        public OpenFolderCommand(string groupKey, Guid notificationId, IEventAggregator eventAggregator, string path)
            : base(new NotificationCommandData { CommandText = StringResources.OpenFolderButtonDescription, CommandToolTip = StringResources.OpenFolderButtonDescription })
        {
            _groupKey = groupKey;
            _notificationId = notificationId;
            _eventAggregator = eventAggregator;
            _path = path;
        }

        public override void Execute(object parameter)
        {
            // If this call throws, the event below is not published and the notification stays in
            // its group.
            Process.Start(_path);

            //mark the notification as read and remove it 
            //from the queue (so that Studio doesn't resent it at the start of the next session).

            _eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
        }
    }
}
