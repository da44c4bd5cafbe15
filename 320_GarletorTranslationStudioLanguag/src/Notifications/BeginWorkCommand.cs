/*
 * Run from a notification, the command asks the active window's project management service for the
 * project with the stored guid, makes it the current project and switches to the file view. It
 * then publishes an event that removes its own notification, found by group key and notification
 * id. Which project opens and which notification goes are both fixed when the command is built.
 */
using System;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using static Garletor.Desktop.Platform.StudioPlatform;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
	/// <summary>
	/// Makes the downloaded or prepared project the current one and shows its files, and takes the
	/// notification away.
	/// </summary>
	public class BeginWorkCommand : NotificationCommand
	{
		private readonly string _groupKey;
		private readonly Guid _notificationId;
		private readonly IEventAggregator _eventAggregator;
		private readonly Guid _projectGuid;

		/// <summary>
		/// A null text makes both the command text and the tool tip the begin-work title; a given
		/// text is used for both.
		/// </summary>
		public BeginWorkCommand(string groupKey, Guid notificationId, IEventAggregator eventAggregator, Guid projectGuid, string text = null)
			: base(new NotificationCommandData { CommandText = text ?? StringResources.BeginWorkCommandTitle, CommandToolTip = text ?? StringResources.BeginWorkCommandTitle })
		{
			_groupKey = groupKey;
			_notificationId = notificationId;
			_eventAggregator = eventAggregator;
			_projectGuid = projectGuid;
		}

		public override void Execute(object parameter)
		{
			// If the service can't be obtained or the guid matches no project, no project is
			// opened, but the notification is still removed below.
			if (Studio.ActiveWindow.ServiceContext.TryGetService<IProjectManagementService>(out var projectManagementService))
			{
				var project = projectManagementService.ProjectsProvider.GetProject(_projectGuid);
				if (project != null)
				{
					projectManagementService.CurrentProject = project;
					projectManagementService.SwitchToFileView();
				}
			}

			// This runs on every path, so using the command always clears its notification.
			_eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
		}
	}
}
