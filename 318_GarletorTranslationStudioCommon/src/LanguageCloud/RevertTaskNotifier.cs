/*
 * Shows the revert task's started, completed and failed states as notifications in one group, sent
 * through the event aggregator. Like the target-file notifier, each post first removes any
 * notification with the same id, so one id moves through the states in place. The failure text
 * comes straight from the CloudError message.
 */
using System;
using Garletor.BestMatchService.Common;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Services;
using Notifications = Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
	public class RevertTaskNotifier : IRevertTaskNotifier
	{
		private const string RevertTaskNotificationKey = "RevertTaskNotificationGroup";
		private readonly IEventAggregator _aggregator;

		public RevertTaskNotifier(IEventAggregator aggregator)
		{
			_aggregator = aggregator;
		}

		/// <summary>
		/// Not dismissable; it stays until it is replaced by a later state or cleared.
		/// </summary>
		public void ShowRevertTaskStartedNotification(Guid notificationId, string projectName)
		{
			var notification = new Notifications
			{
				Id = notificationId,
				Title = string.Format(StringResources.RevertTaskStartedNotificationTitle, projectName),
				AlwaysVisibleDetails =
				{
					StringResources.RevertTaskStartedNotificationDescription
				}
			};
			notification.ClearNotificationAction = new ClearNotificationAction(RevertTaskNotificationKey, notification.Id);

			AddNotification(notification, notificationId);
		}

		/// <summary>
		/// Dismissable once the task is done.
		/// </summary>
		public void ShowRevertTaskCompletedNotification(Guid notificationId, string projectName)
		{
			var notification = new Notifications
			{
				Id = notificationId,
				Title = string.Format(StringResources.RevertTaskCompletedNotificationTitle, projectName),
				AlwaysVisibleDetails =
				{
					StringResources.RevertTaskCompletedNotificationDescription
				},
				AllowsUserToDismiss = true
			};
			notification.ClearNotificationAction = new ClearNotificationAction(RevertTaskNotificationKey, notification.Id);

			AddNotification(notification, notificationId);
		}

		/// <summary>
		/// The title is formatted with the file name, not the project name, and the details show
		/// cloudError.Message.
		/// </summary>
		public void ShowRevertTaskFailedNotification(Guid notificationId, CloudError cloudError, string fileName)
		{
			var notification = new Notifications
			{
				Id = notificationId,
				Title = string.Format(StringResources.RevertTaskFailedNotificationTitle, fileName),
				AlwaysVisibleDetails =
				{
					cloudError.Message
				},
				AllowsUserToDismiss = true,
				ClearNotificationAction = new ClearNotificationAction(RevertTaskNotificationKey, notificationId)
			};

			AddNotification(notification, notificationId);
		}

		/// <summary>
		/// Removes the notification with this id from the revert-task group.
		/// </summary>
		public void ClearNotifications(Guid notificationId)
		{
			_aggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(RevertTaskNotificationKey,
				notificationId));
		}


		/// <summary>
		/// Remove, then add or create the group with its title, then show the view; the remove
		/// keeps one notification per id.
		/// </summary>
		private void AddNotification(Notifications newNotification, Guid notificationId)
		{
			_aggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(RevertTaskNotificationKey,
				notificationId));
			_aggregator.Publish(new AddNotificationOrCreateGroupEvent(RevertTaskNotificationKey, newNotification,
			StringResources.RevertTaskNotificationGroupTitle));
			_aggregator.Publish(new ShowNotificationsViewEvent(true, true));
		}
	}
}
