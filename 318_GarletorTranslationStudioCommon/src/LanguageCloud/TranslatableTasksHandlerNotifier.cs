/*
 * Posts failure notifications for file preview and task type lookups into one group through the
 * event aggregator. Both carry the CloudError message as their details and can be dismissed. Only
 * the task-types failure sets a clear action. Each post first removes any notification with the
 * same id, so a repeated failure replaces the earlier one.
 */
using System;
using Garletor.BestMatchService.Common;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Services;
using Notifications = Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
	public class TranslatableTasksHandlerNotifier : ITranslatableTasksHandlerNotifier
	{
		/// <summary>
		/// Fixed id that callers can pass in; the methods here take the id as a parameter and do
		/// not read this field themselves.
		/// </summary>
		public static readonly Guid NotificationId = new Guid("BF03E8B9-061B-4DFE-BCDE-3BB88813CCF7");
		private const string TaskHandlerNotificationGroupKey = "TaskHandlerGroupKey";
		private readonly IEventAggregator _eventAggregator;

		public TranslatableTasksHandlerNotifier(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
		}

		/// <summary>
		/// The file name goes into the title; no ClearNotificationAction is set on this
		/// notification.
		/// </summary>
		public void ShowShowFilePreviewFailedNotification(Guid notificationId, CloudError cloudError, string fileName)
		{
			var notification = new Notifications
			{
				Id = notificationId,
				Title = string.Format(StringResources.ShowFilePreviewLCFailedNotificationTitle, fileName),
				AlwaysVisibleDetails =
				{
					cloudError.Message
				},
				AllowsUserToDismiss = true
			};

			AddNotification(notification, notificationId);
		}

		/// <summary>
		/// The title is an unformatted resource; the clear action uses the same group key and id as
		/// the add.
		/// </summary>
		public void ShowGetTaskTypesFailedNotification(Guid notificationId, CloudError cloudError)
		{
			var notification = new Notifications
			{
				Id = notificationId,
				Title = StringResources.GetTaskTypesLCFailedNotificationTtitle,
				AlwaysVisibleDetails =
				{
					cloudError.Message
				},
				AllowsUserToDismiss = true,
				ClearNotificationAction = new ClearNotificationAction(TaskHandlerNotificationGroupKey, notificationId)
			};

			AddNotification(notification, notificationId);
		}

		/// <summary>
		/// Takes the INotification interface, but both callers here pass a Notifications object.
		/// </summary>
		private void AddNotification(Desktop.Platform.Implementation.Notifications.Interfaces.INotification newNotification, Guid notificationId)
		{
			_eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(TaskHandlerNotificationGroupKey,
				notificationId));

			_eventAggregator.Publish(new AddNotificationOrCreateGroupEvent(TaskHandlerNotificationGroupKey, newNotification,
			StringResources.TranslatableTaskHandler_NotitficationGroupTitle));

			_eventAggregator.Publish(new ShowNotificationsViewEvent(true, true));
		}
	}
}
