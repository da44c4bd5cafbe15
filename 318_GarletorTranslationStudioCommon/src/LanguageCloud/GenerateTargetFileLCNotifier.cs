/*
 * Posts user notifications through the event aggregator for each stage of generating target files,
 * for whole projects and for single files. Each Show method builds a notification whose Id is the
 * caller's id and whose title or details come from formatted string resources. Each one then hands
 * it to AddNotification, which first removes any notification in the group with the same id. A
 * caller that reuses one id for started, in-progress and completed therefore sees one notification
 * that changes, not a stack of them. Completed notifications carry an open-folder action, and
 * failed ones carry a link that shows the error details.
 */
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Notifications.Model;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Services.Notifications;
using System;
using Notifications = Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
	public class GenerateTargetFileLCNotifier : IGenerateTargetFileLCNotifier
	{
		/// <summary>
		/// Group key shared by every notification, clear action and remove event in this class, so
		/// all of them land in one group and can be found again by id.
		/// </summary>
		private const string GenerateTargetFilesLCNotificationKey = "GenerateTargetFilesNotificationGroup";
		private readonly IEventAggregator _aggregator;

		/// <summary>
		/// The aggregator is the only channel used; no notification state is kept in this object.
		/// </summary>
		public GenerateTargetFileLCNotifier(IEventAggregator aggregator)
		{
			_aggregator = aggregator;
		}

		/// <summary>
		/// Not dismissable by the user; it can only be replaced or cleared through the same id.
		/// </summary>
		public void ShowProjectStartedNotification(Guid notificationId, string projectName)
		{
			var notification = new Notifications
			{
				Id = notificationId,
				Title = string.Format(StringResources.GenerateTargetFilesLCProjectStartedNotificationTitle, projectName),
				AlwaysVisibleDetails =
				{
					StringResources.GenerateTargetFilesLCProjectStartedNotificationDescription
				}
			};
			notification.ClearNotificationAction = new ClearNotificationAction(GenerateTargetFilesLCNotificationKey, notification.Id);

			AddNotification(notification, notificationId);
		}

		public void ShowProjectInProgressNotification(Guid notificationId, string projectName)
		{
			var notification = new Notifications
			{
				Id = notificationId,
				Title = string.Format(StringResources.GenerateTargetFilesLCProjectInProgressNotificationTitle, projectName),
				AlwaysVisibleDetails =
				{
					StringResources.GenerateTargetFilesLCProjectInProgressNotificationDescription
				}
			};
			notification.ClearNotificationAction = new ClearNotificationAction(GenerateTargetFilesLCNotificationKey, notification.Id);

			AddNotification(notification, notificationId);
		}

		/// <summary>
		/// Dismissable, with a visible action button that opens the given path.
		/// </summary>
		public void ShowProjectCompletedNotification(Guid notificationId, string projectName, string path)
		{
			var notification = new Notifications
			{
				Id = notificationId,
				Title = string.Format(StringResources.GenerateTargetFilesLCProjectCompleteNotificationTitle, projectName),
				AlwaysVisibleDetails =
				{
					StringResources.GenerateTargetFilesLCProjectCompleteNotificationDescription
				},
				AllowsUserToDismiss = true,
				IsActionVisible = true
			};
			// Opening the folder also removes this notification from the group, because
			// OpenFolderCommand publishes a remove event with the same key and id.
			notification.Action = new OpenFolderCommand(GenerateTargetFilesLCNotificationKey, notification.Id, _aggregator, path);
			notification.ClearNotificationAction = new ClearNotificationAction(GenerateTargetFilesLCNotificationKey, notification.Id);

			AddNotification(notification, notificationId);
		}

		/// <summary>
		/// The title is a fixed resource; the project name is formatted into the details line
		/// instead.
		/// </summary>
		public void ShowProjectFailedNotification(Guid notificationId, string projectName, Exception exception)
		{
			var notification = new Notifications
			{
				Id = notificationId,
				Title = StringResources.GenerateTargetFilesLCFailedNotificationTitle,
				AlwaysVisibleDetails =
				{
					string.Format(StringResources.GenerateTargetFilesLCProjectFailedNotificationDescription, projectName)
				},
				AllowsUserToDismiss = true,
				IsLinkVisible = true
			};
			// The link hands the exception to the global exception handling service; its message
			// becomes exception.Message through the constructor that takes no separate message.
			notification.LinkAction = new ShowOperationFailedDetailsCommand(exception, GenerateTargetFilesLCNotificationKey, notification.Id, _aggregator, GlobalServices.ExceptionHandlingService);
			notification.ClearNotificationAction = new ClearNotificationAction(GenerateTargetFilesLCNotificationKey, notification.Id);

			AddNotification(notification, notificationId);
		}

		/// <summary>
		/// The project name is formatted into both the title and the details line.
		/// </summary>
		public void ShowProjectUnauthorizedNotification(Guid notificationId, string projectName)
		{
			var notification = new Notifications
			{
				Id = notificationId,
				Title = string.Format(StringResources.GenerateTargetFilesLCUnauthorizedNotificationTitle, projectName),
				AlwaysVisibleDetails =
				{
					string.Format(StringResources.GenerateTargetFilesLCProjectUnauthorizedNotificationDescription, projectName)
				},
				AllowsUserToDismiss = true
			};
			notification.ClearNotificationAction = new ClearNotificationAction(GenerateTargetFilesLCNotificationKey, notification.Id);

			AddNotification(notification, notificationId);
		}

		/// <summary>
		/// The file variants follow the project variants; only the resource strings change, and the
		/// file name is formatted into the title.
		/// </summary>
		public void ShowFileStartedNotification(Guid notificationId, string fileName)
		{
			var notification = new Notifications
			{
				Id = notificationId,
				Title = string.Format(StringResources.GenerateTargetFilesLCStartedNotificationTitle, fileName),
				AlwaysVisibleDetails =
				{
					StringResources.GenerateTargetFilesLCStartedNotificationDescription
				}
			};
			notification.ClearNotificationAction = new ClearNotificationAction(GenerateTargetFilesLCNotificationKey, notification.Id);

			AddNotification(notification, notificationId);
		}

		public void ShowFileInProgressNotification(Guid notificationId, string fileName)
		{
			var notification = new Notifications
			{
				Id = notificationId,
				Title = string.Format(StringResources.GenerateTargetFilesLCInProgressNotificationTitle, fileName),
				AlwaysVisibleDetails =
				{
					StringResources.GenerateTargetFilesLCInProgressNotificationDescription
				}
			};
			notification.ClearNotificationAction = new ClearNotificationAction(GenerateTargetFilesLCNotificationKey, notification.Id);

			AddNotification(notification, notificationId);
		}

		public void ShowFileCompletedNotification(Guid notificationId, string fileName, string path)
		{
			var notification = new Notifications
			{
				Id = notificationId,
				Title = string.Format(StringResources.GenerateTargetFilesLCCompleteNotificationTitle, fileName),
				AlwaysVisibleDetails =
				{
					StringResources.GenerateTargetFilesLCCompleteNotificationDescription
				},
				AllowsUserToDismiss = true,
				IsActionVisible = true
			};
			notification.Action = new OpenFolderCommand(GenerateTargetFilesLCNotificationKey, notification.Id, _aggregator, path);
			notification.ClearNotificationAction = new ClearNotificationAction(GenerateTargetFilesLCNotificationKey, notification.Id);

			AddNotification(notification, notificationId);
		}

		/// <summary>
		/// The failed-file details line is formatted with two values, the project name then the
		/// file name.
		/// </summary>
		public void ShowFileFailedNotification(Guid notificationId, string projectName, string fileName, Exception exception)
		{
			var notification = new Notifications
			{
				Id = notificationId,
				Title = StringResources.GenerateTargetFilesLCFailedNotificationTitle,
				AlwaysVisibleDetails =
				{
					string.Format(StringResources.GenerateTargetFilesLCFailedNotificationDescription , projectName, fileName)
				},
				AllowsUserToDismiss = true,
				IsLinkVisible = true
			};
			notification.LinkAction = new ShowOperationFailedDetailsCommand(exception, GenerateTargetFilesLCNotificationKey, notification.Id, _aggregator, GlobalServices.ExceptionHandlingService);
			notification.ClearNotificationAction = new ClearNotificationAction(GenerateTargetFilesLCNotificationKey, notification.Id);

			AddNotification(notification, notificationId);
		}

		/// <summary>
		/// Removes the notification with this id from the group without adding a new one; called
		/// once a run no longer needs to show anything.
		/// </summary>
		public void ClearNotifications(Guid notificationId)
		{
			_aggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(GenerateTargetFilesLCNotificationKey,
				notificationId));
		}


		/// <summary>
		/// Publishes three events in order: remove, add (creating the group with its title if
		/// needed), then show the notifications view.
		/// </summary>
		private void AddNotification(Notifications newNotification, Guid notificationId)
		{
			// Removing first means a notification posted again with the same id replaces the old
			// one rather than adding a duplicate.
			_aggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(GenerateTargetFilesLCNotificationKey, notificationId));

			_aggregator.Publish(new AddNotificationOrCreateGroupEvent(GenerateTargetFilesLCNotificationKey, newNotification,
			StringResources.GenerateTargetFilesLCNotificationGroupTitle));

			// Each update brings the notifications view forward so the new state is shown.
			_aggregator.Publish(new ShowNotificationsViewEvent(true, true)); 
		}
	}
}
