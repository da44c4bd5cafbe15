/*
 * Command that opens a project's stages page in the browser and then removes its notification from
 * the group. The project GUID is turned into an id string once, at construction. When the command
 * runs, that id is formatted into Constants.ProjectStagesUrl and passed to ILanguageCloudUriHelper
 * for a localized address, which the inherited process starter then opens.
 */
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Services;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
	public class OpenProjectStagesInLanguageCloudCommand : ProcessStarterLanguageCloudCommandBase
	{
		private readonly string _groupKey;
		private readonly Guid _notificationId;
		private readonly string _projectId;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILanguageCloudUriHelper _languageCloudUriHelper;

		/// <summary>
		/// The tuple bundles the notification's group key and id with the project GUID, and is
		/// deconstructed at the start of the constructor body.
		/// </summary>
		public OpenProjectStagesInLanguageCloudCommand((string groupKey, Guid notificationId, Guid projectGuid) notificationValues,
			IEventAggregator eventAggregator, ILanguageCloudUriHelper languageCloudUriHelper, IProcessStarter processStarter)
			: base(processStarter, new NotificationCommandData { CommandText = StringResources.OpenTaskInLanguageCloudCommandTitle,
				CommandToolTip = StringResources.OpenTaskInLanguageCloudCommandTip })
		{
			(string groupKey, Guid notificationId, Guid projectGuid) = notificationValues;
			_groupKey = groupKey;
			_notificationId = notificationId;
			// ToId runs once here, so Execute only has to format the string.
			_projectId = projectGuid.ToId();
			_eventAggregator = eventAggregator;
			_languageCloudUriHelper = languageCloudUriHelper;
		}

		public override void Execute(object parameter)
		{
			// The project id fills the single format argument of ProjectStagesUrl before the URL
			// is localized.
			string url = _languageCloudUriHelper.GetLocalizedWebpage(string.Format(Constants.ProjectStagesUrl, _projectId));
			_processStarter.StartBrowser(url);
			_eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
		}
	}
}
