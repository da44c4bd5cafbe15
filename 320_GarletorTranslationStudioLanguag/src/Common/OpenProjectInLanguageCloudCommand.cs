/*
 * A notification command that opens the project's stages page in the cloud web app and then
 * removes its own notification from its group. The project Guid is converted by
 * GuidToMongoIdConverter and placed in Constants.ProjectStagesUrl, and the URI helper then
 * localizes the result.
 */
using System;
using System.Diagnostics;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.BestMatchServiceStudioIntegration.Common;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
	public class OpenProjectInLanguageCloudCommand : NotificationCommand
	{
		private readonly Guid _notificationId;
		private readonly string _groupKey;
		private readonly Guid _projectId;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILanguageCloudUriHelper _uriHelper;

		/// <summary>
		/// The base command gets its display text and tooltip from string resources.
		/// </summary>
		public OpenProjectInLanguageCloudCommand(string groupKey, Guid notificationId, Guid projectId, IEventAggregator eventAggregator, ILanguageCloudUriHelper uriHelper): base(new NotificationCommandData { CommandText = StringResources.OpenProjectInLanguageCloudCommandTitle, CommandToolTip = StringResources.OpenProjectInLanguageCloudCommandTip })
		{
			_groupKey = groupKey;
			_notificationId = notificationId;
			_projectId = projectId;
			_eventAggregator = eventAggregator;
			_uriHelper = uriHelper;
		}

		public override void Execute(object parameter)
		{
			// The page opens before the notification is removed, so if Process.Start throws, the
			// notification stays.
			Process.Start(_uriHelper.GetLocalizedWebpage(string.Format(Constants.ProjectStagesUrl, GuidToMongoIdConverter.ConvertToMongoId(_projectId))));

			_eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
		}
	}
}
