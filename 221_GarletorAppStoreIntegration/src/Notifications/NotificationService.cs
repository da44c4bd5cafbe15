/*
 * Keeps one update notification per installed plugin that can be updated, and publishes them as a
 * single group through the studio event aggregator. The plugin service drives it: a refreshed
 * plugin list removes the group and clears the list, and refreshed updates add notifications and
 * republish. Each notification carries an update action and a clear action. The update action runs
 * the plugin's update command, shows a downloading button through _downloadQueue, then clears the
 * notification. When updating finishes, the user is asked whether to restart.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Notifications.Interface;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.IntegrationApi.Notifications.Events;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Buttons = Garletor.Platform.Interfaces.UI.Buttons;

namespace Garletor.AppStoreIntegration.Notifications
{
	public class NotificationService : INotificationService
	{
		/// <summary>
		/// One fixed key is shared by the add-group, remove-group and remove-from-group events, so
		/// all of them address the same group.
		/// </summary>
		private const string NotificationGroupGuid = "eecedd33-747f-442c-b509-577b7ab45932";

		protected List<Notification> Notifications { get; } = new List<Notification>();
		private readonly ObservableCollection<IStudioNotification> _downloadQueue;
		private readonly IEventAggregator _studioEventAggregator;
		private readonly ILogger<NotificationService> _log;
		private readonly IMessageService _messageService;
		private readonly IPluginService _pluginService;
		private readonly IStudio _studio;

		public event FinishUpdateFromNotificationEventRaiser FinishedUpdateFromNotification;
		public event StartedUpdateFromNotificationEventRaiser StartedUpdateFromNotification;
		private bool IsRestartNecessary { get; set; }

		public NotificationService(IEventAggregator studioEventAggregator, IMessageService messageService, 
			ILogger<NotificationService> log, IPluginService pluginService, IStudio studio)
		{
			_pluginService = pluginService;
			_studio = studio;
			// Removing the handler before adding it keeps at most one subscription of this
			// instance's handler.
			_pluginService.PluginsListRefreshed -= RemoveUpdateNotifications;
			_pluginService.PluginsListRefreshed += RemoveUpdateNotifications;

			_pluginService.UpdatesRefreshed -= AddUpdateNotifications;
			_pluginService.UpdatesRefreshed += AddUpdateNotifications;
			_messageService = messageService;
			_downloadQueue = new ObservableCollection<IStudioNotification>();
			_studioEventAggregator = studioEventAggregator;
			_log = log;
		}
		/// <summary>
		/// FinishedUpdateFromNotification is raised before the queue entry is removed, so
		/// GetNotification can still find it. If the id was never queued, the event receives null.
		/// </summary>
		public void ClearUsedNotification(Guid notificationId)
		{
			IsRestartNecessary = true;
			_studioEventAggregator.Publish(new RemoveStudioNotificationFromGroupEvent(NotificationGroupGuid,
																					  notificationId));
			var notification = Notifications.FirstOrDefault(n => n.Id.Equals(notificationId));
			if (notification != null)
			{
				Notifications.Remove(notification);
				FinishedUpdateFromNotification?.Invoke(GetNotification(notificationId) as Notification);
			}
			var queueDownload = GetNotification(notificationId);
			if (queueDownload != null)
			{
				_downloadQueue.Remove(queueDownload);
			}
		}

		private void RemoveUpdateNotifications(object sender, System.EventArgs e)
		{
			var notificationsGroupToRemove = new RemoveStudioGroupNotificationEvent(NotificationGroupGuid);
			_studioEventAggregator.Publish(notificationsGroupToRemove);
			// Clearing the list lets the next AddUpdateNotifications regenerate every entry
			// instead of skipping them as duplicates.
			Notifications.Clear();
		}

		public void UpdateNotifications()
		{
			// Calling remove then add rebuilds and republishes the group from the current
			// installed plugins.
			RemoveUpdateNotifications(null, System.EventArgs.Empty);
			AddUpdateNotifications(null, System.EventArgs.Empty);
		}

		private void AddUpdateNotifications(object sender, System.EventArgs e)
		{
			// When InstalledPlugins is null, nothing is generated or published.
			var updatablePlugins = _pluginService.InstalledPlugins?.Where(plugin => plugin.CanBeUpdated);
			var plugins = updatablePlugins?.ToList();
			if (plugins == null)
			{
				return;
			}

			foreach (var plugin in plugins)
			{
				GenerateNotification(plugin);
			}

			PublishNotifications();
		}

		private void GenerateNotification(Plugin plugin)
		{
			// Duplicates are detected by plugin Name. An existing entry keeps its earlier Plugin
			// object rather than taking the new one.
			if (Notifications.Any(notif => notif.Plugin.Name == plugin.Name))
			{
				return;
			}

			var notification = new Notification
			{
				Plugin = plugin,
				AlwaysVisibleDetails = new List<string>
				{
					string.Format(StringResources.Notifications_UpdatePending,
								  plugin.Name, plugin.PluginManifest.VersionToString, plugin.LatestVersion.VersionNumber)
				}
			};
			// Both actions are attached before the notification enters the list, so a published
			// notification always has its buttons.
			AddUpdatePluginAction(notification);
			AddClearNotificationAction(notification);

			Notifications.Add(notification);
		}

		public void PublishNotifications()
		{
			var notificationGroupGuid = NotificationGroupGuid;
			var notificationGroupTitle = StringResources.NotificationGroupTitle;

			// The whole list is sent as a new group on every call. This is how a changed button
			// text, such as after UpdateNotificationButton, reaches the studio.
			var studioNotifications = new ObservableCollection<IStudioNotification>(Notifications);
			var studioNotificationGroup = new NotificationGroup
			{
				Key = notificationGroupGuid,
				Title = notificationGroupTitle,
				Notifications = studioNotifications
			};
			var studioUpdatesNotificationEvent = new AddStudioGroupNotificationEvent(studioNotificationGroup);
			_studioEventAggregator.Publish(studioUpdatesNotificationEvent);
		}

		/// <summary>
		/// When isDownloading is true, the button shows the downloading text. False restores the
		/// update text. The group is republished even when the id matches no notification.
		/// </summary>
		public void UpdateNotificationButton(Guid notificationId, bool isDownloading = true)
		{
			var downloadingText = StringResources.DownloadingText;
			var downloadingToolTip = StringResources.DownloadPluginToolTip;

			if (!isDownloading)
			{
				downloadingText = StringResources.UpdatePluginText;
				downloadingToolTip = StringResources.UpdatePluginToolTip;
			}

			var notification = Notifications.FirstOrDefault(n =>
				n.Id.Equals(notificationId));

			if (notification != null)
			{
				notification.Action.CommandText = downloadingText;
				notification.Action.CommandToolTip = downloadingToolTip;
				UpdateDownloadQueue(notification);
			}

			PublishNotifications();
		}

		private void AddClearNotificationAction(Notification notification)
		{
			// The lambda captures the notification, so the clear action targets that
			// notification's Id when it runs.
			var clearNotificationCommand = new NotificationCommand(() => ClearUsedNotification(notification.Id));
			notification.ClearNotificationAction = clearNotificationCommand;
		}

		private IStudioNotification GetNotification(Guid notificationId)
		{
			return _downloadQueue.FirstOrDefault(n => n.Id.Equals(notificationId));
		}

		private void UpdateDownloadQueue(IStudioNotification notificationToUpdate)
		{
			// Replacing the entry in place keeps at most one queue entry per Id.
			var index = _downloadQueue.ToList().FindIndex(notif => notif.Id == notificationToUpdate.Id);
			if (index != -1)
			{
				_downloadQueue[index] = notificationToUpdate;
			}
			else
			{
				_downloadQueue.Add(notificationToUpdate);
			}
		}

		private void AddUpdatePluginAction(Notification notification)
		{
			notification.Action = new NotificationCommand(() => UpdatePluginFromNotification(notification))
			{
				CommandText = StringResources.UpdatePluginText,
				CommandToolTip = StringResources.UpdatePluginToolTip
			};
		}

		private void UpdatePluginFromNotification(Notification notification)
		{
			try
			{
				Plugin plugin = notification.Plugin;
				PluginCommandManager pluginCommandManager = plugin.PluginCommandManager;

				// The handler is attached before the command runs so the finish event is not
				// missed. The handler then detaches itself.
				pluginCommandManager.UpdatingFinished += PluginPluginCommandManager_InstallationFinished;
				pluginCommandManager.UpdatePluginCommand.Execute(plugin);
				// Marking the notification as downloading first puts it in the queue.
				// ClearUsedNotification then passes it to FinishedUpdateFromNotification and
				// removes it.
				UpdateNotificationButton(notification.Id);
				ClearUsedNotification(notification.Id);
			}
			catch (Exception ex)
			{
				// On failure, the button returns to the update text and the entry leaves the
				// queue. The warning adds the unreachable-store text only for
				// StudioOfflineException, and any other error formats a null argument as empty.
				UpdateNotificationButton(notification.Id, false);
				_downloadQueue.Remove(notification);
				var cannotReachAppStore = ex is StudioOfflineException
					? StringResources.CannotReachAppStore
					: null;
				_log.LogError(ex, MethodBase.GetCurrentMethod()?.Name ?? "");
				_messageService.ShowWarning(string.Format(StringResources.DownloadFailedMessage,
					notification.Plugin.Name, cannotReachAppStore));
			}
		}

		private void PluginPluginCommandManager_InstallationFinished(object sender, PluginEventArgs e)
		{
			// The handler detaches through the plugin carried in the event arguments, so each
			// attachment produces one restart question.
			e.Plugin.PluginCommandManager.UpdatingFinished -= PluginPluginCommandManager_InstallationFinished;
			var dialogResult = _messageService.AskQuestion(StringResources.DownloadCompleteMessage, StringResources.Restart,
				Buttons.YesNo);
			if (dialogResult == Buttons.Yes)
			{
				// The restart happens only when Yes is chosen. No leaves the update pending a
				// manual restart.
				_studio.Restart();
			}
		}
	}
}
