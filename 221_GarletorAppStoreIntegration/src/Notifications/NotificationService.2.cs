/*
 * Keeps the studio's group of plugin update notifications in step with the plugin service, and
 * drives updates started from those notifications. A refresh of the update list adds one
 * notification per updatable installed plugin and republishes the whole group. A refresh of the
 * plugin list removes the group and empties the local list. The update button runs the plugin's
 * update command, marks the button as downloading and queues the notification, then clears it.
 * When a clear empties the download queue, the user is asked whether to restart the studio.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Notifications.Interface;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.IntegrationApi.Notifications.Events;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.UI;
using SharpCompress;

namespace Garletor.AppStoreIntegration.Notifications
{
    public class NotificationService : INotificationService
    {
        /// <summary>
        /// Key shared by the add-group, remove-group and remove-from-group events, so all of them
        /// address the same notification group.
        /// </summary>
        private const string NotificationGroupKey = "eecedd33-747f-442c-b509-577b7ab45932";

        /// <summary>
        /// Notifications whose download is in progress; its CollectionChanged handler raises the
        /// restart prompt.
        /// </summary>
        private readonly ObservableCollection<IStudioNotification> _downloadQueue;
        private readonly ILogger<NotificationService> _log;

        private readonly IMessageService _messageService;
        private readonly IPluginService _pluginService;
        private readonly IStudio _studio;
        private readonly IEventAggregator _studioEventAggregator;

        public NotificationService(
            IEventAggregator studioEventAggregator,
            IMessageService messageService,
            ILogger<NotificationService> log,
            IPluginService pluginService,
            IStudio studio)
        {
            _pluginService = pluginService;
            _studio = studio;

            // Removing each handler before adding it keeps at most one subscription per handler on
            // this instance.
            _pluginService.PluginsListRefreshed -= RemoveUpdateNotifications;
            _pluginService.PluginsListRefreshed += RemoveUpdateNotifications;

            _pluginService.UpdatesRefreshed -= AddUpdateNotifications;
            _pluginService.UpdatesRefreshed += AddUpdateNotifications;

            _messageService = messageService;

            _downloadQueue = new ObservableCollection<IStudioNotification>();
            _downloadQueue.CollectionChanged -= DownloadQueueCollectionChanged;
            _downloadQueue.CollectionChanged += DownloadQueueCollectionChanged;

            _studioEventAggregator = studioEventAggregator;
            _log = log;
        }

        protected List<Notification> Notifications { get; } = new List<Notification>();

        /// <summary>
        /// Set when a notification is cleared and reset when the restart question is asked, so one
        /// question covers every download cleared before the queue empties.
        /// </summary>
        private bool IsRestartNecessary { get; set; }

        public event FinishUpdateFromNotificationEventRaiser FinishedUpdateFromNotification;

        public event StartedUpdateFromNotificationEventRaiser StartedUpdateFromNotification;

        /// <summary>
        /// Removes the notification from the studio group and from the local list. It raises
        /// FinishedUpdateFromNotification with the queued entry for the id, which is null when
        /// nothing is queued, then takes that entry out of the queue. Because the restart flag is
        /// set first, that last removal can trigger the restart prompt.
        /// </summary>
        public void ClearUsedNotification(Guid notificationId)
        {
            IsRestartNecessary = true;

            _studioEventAggregator.Publish(
                new RemoveStudioNotificationFromGroupEvent(NotificationGroupKey, notificationId));

            var usedNotification = Notifications.FirstOrDefault(n => n.Id.Equals(notificationId));
            if (usedNotification != null)
            {
                Notifications.Remove(usedNotification);

                FinishedUpdateFromNotification?.Invoke(GetNotification(notificationId) as Notification);
            }

            var notification = GetNotification(notificationId);
            if (notification != null)
            {
                _downloadQueue.Remove(notification);
            }
        }

        private void RemoveUpdateNotifications(object sender, EventArgs e)
        {
            var removeStudioGroupNotificationEvent =
                new RemoveStudioGroupNotificationEvent(NotificationGroupKey);

            _studioEventAggregator.Publish(removeStudioGroupNotificationEvent);

            Notifications.Clear();
        }

        /// <summary>
        /// Full rebuild: the group is removed and the local list emptied before the notifications
        /// are generated and published again.
        /// </summary>
        public void UpdateNotifications()
        {
            RemoveUpdateNotifications(null, EventArgs.Empty);
            AddUpdateNotifications(null, EventArgs.Empty);
        }

        private void AddUpdateNotifications(object sender, EventArgs e)
        {
            // Only plugins whose installed manifest version is below the latest store version get
            // a notification.
            var pluginsRequiringUpdate = _pluginService.InstalledPlugins
                ?.Where(plugin => plugin.CanBeUpdated);

            pluginsRequiringUpdate.ForEach(GenerateNotification);

            PublishNotifications();
        }

        /// <summary>
        /// Skips any plugin that already has a notification under the same name, so repeated
        /// refreshes add no duplicates. The message shows the installed manifest version and the
        /// latest version number.
        /// </summary>
        private void GenerateNotification(Plugin plugin)
        {
            var isExistingNotification = Notifications.Any(notif => notif.Plugin.Name == plugin.Name);
            if (isExistingNotification)
            {
                return;
            }

            var notification = new Notification
            {
                Plugin = plugin,
                AlwaysVisibleDetails = new List<string>(1)
                {
                    string.Format(
                        StringResources.Notifications_UpdatePending,
                        plugin.Name,
                        plugin.PluginManifest.VersionToString,
                        plugin.LatestVersion.VersionNumber)
                }
            };

            AddUpdatePluginAction(notification);
            AddClearNotificationAction(notification);

            Notifications.Add(notification);
        }

        /// <summary>
        /// Publishes a snapshot of the whole local list as one group under the fixed key, so each
        /// call sends every current notification.
        /// </summary>
        public void PublishNotifications()
        {
            var groupKey = NotificationGroupKey;
            var groupTitle = StringResources.NotificationGroupTitle;
            var groupList = new ObservableCollection<IStudioNotification>(Notifications);

            var notificationGroup = new NotificationGroup
            {
                Key = groupKey, Title = groupTitle, Notifications = groupList
            };

            var publishStudioGroupNotificationEvent = new AddStudioGroupNotificationEvent(notificationGroup);

            _studioEventAggregator.Publish(publishStudioGroupNotificationEvent);
        }

        /// <summary>
        /// Switches the button text to downloading, or back to update when isDownloading is false,
        /// and adds the notification to the download queue. The group is republished even when the
        /// id is unknown.
        /// </summary>
        public void UpdateNotificationButton(Guid notificationId, bool isDownloading = true)
        {
            var btnLabel = StringResources.DownloadingText;
            var btnToolTip = StringResources.DownloadPluginToolTip;

            if (!isDownloading)
            {
                btnLabel = StringResources.UpdatePluginText;
                btnToolTip = StringResources.UpdatePluginToolTip;
            }

            var notification = Notifications.FirstOrDefault(n => n.Id.Equals(notificationId));

            if (notification != null)
            {
                notification.Action.CommandText = btnLabel;
                notification.Action.CommandToolTip = btnToolTip;

                UpdateDownloadQueue(notification);
            }

            PublishNotifications();
        }

        private void AddClearNotificationAction(Notification notification)
        {
            var clearNotificationCommand = new NotificationCommand(() => { ClearUsedNotification(notification.Id); });

            notification.ClearNotificationAction = clearNotificationCommand;
        }

        /// <summary>
        /// Asks only when an item was removed, the queue is now empty and a notification has been
        /// cleared since the last question, so adding or replacing entries never asks. A Yes answer
        /// restarts the studio.
        /// </summary>
        private void DownloadQueueCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var downloadQueue = sender as ObservableCollection<IStudioNotification>;
            var shouldPromptRestart = e.Action == NotifyCollectionChangedAction.Remove &&
                                      !downloadQueue.Any() &&
                                      IsRestartNecessary;

            if (!shouldPromptRestart)
            {
                return;
            }

            IsRestartNecessary = false;
            var result = _messageService.AskQuestion(
                StringResources.DownloadCompleteMessage,
                StringResources.Restart,
                Buttons.Yes | Buttons.No);

            if (result == Buttons.Yes)
            {
                _studio.Restart();
            }
        }

        private IStudioNotification GetNotification(Guid notificationId)
        {
            return _downloadQueue.FirstOrDefault(n => n.Id.Equals(notificationId));
        }

        /// <summary>
        /// Replacing an existing entry in place raises a replace change rather than a removal, so
        /// marking an already queued notification again does not prompt a restart.
        /// </summary>
        private void UpdateDownloadQueue(IStudioNotification notificationToUpdate)
        {
            var notificationIndexToUpdate =
                _downloadQueue.ToList().FindIndex(notif => notif.Id == notificationToUpdate.Id);

            if (notificationIndexToUpdate != -1)
            {
                _downloadQueue[notificationIndexToUpdate] = notificationToUpdate;
                return;
            }

            _downloadQueue.Add(notificationToUpdate);
        }

        private void AddUpdatePluginAction(Notification notification)
        {
            notification.Action = new NotificationCommand(
                () => { UpdatePluginFromNotification(notification); })
            {
                CommandText = StringResources.UpdatePluginText,
                CommandToolTip = StringResources.UpdatePluginToolTip
            };
        }

        /// <summary>
        /// The update command runs first, then the button is marked downloading and queued, then
        /// the clear removes the notification from the queue, which can trigger the restart prompt.
        /// On any exception the button returns to the update text and the entry leaves the queue.
        /// The error is then logged, and a warning names the plugin, adding the cannot-reach-store
        /// text for a StudioOfflineException.
        /// </summary>
        private void UpdatePluginFromNotification(Notification notification)
        {
            try
            {
                var plugin = notification.Plugin;
                plugin.PluginCommandManager.UpdatePluginCommand.Execute(plugin);

                UpdateNotificationButton(notification.Id);

                ClearUsedNotification(notification.Id);
            }
            catch (Exception ex)
            {
                UpdateNotificationButton(notification.Id, false);
                _downloadQueue.Remove(notification);

                var error = ex is StudioOfflineException ? StringResources.CannotReachAppStore : null;
                _log.LogError(ex, MethodBase.GetCurrentMethod()?.Name ?? string.Empty);
                _messageService.ShowWarning(string.Format(StringResources.DownloadFailedMessage, notification.Plugin.Name, error));
            }
        }
    }
}
