/*
 * When run, the command formats the task id into the task details address pattern and has the URI
 * helper localize it. The inherited process starter then opens the address in the browser, and an
 * event removes the notification named by its group key and id. All inputs are fixed when the
 * command is built, and the command parameter is ignored.
 */
using System;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
	/// <summary>
	/// Opens a cloud task's page in the browser and takes its notification away.
	/// </summary>
	public class OpenTaskInLanguageCloudCommand : ProcessStarterLanguageCloudCommandBase
	{
		private readonly string _groupKey;
		private readonly Guid _notificationId;
		private readonly string _taskId;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILanguageCloudUriHelper _languageCloudUriHelper;

		/// <summary>
		/// The command text and tool tip always come from fixed resources. The process starter goes
		/// to the base class, and Execute reaches it there as _processStarter.
		/// </summary>
		public OpenTaskInLanguageCloudCommand(string groupKey, Guid notificationId, string taskId, IEventAggregator eventAggregator,
			ILanguageCloudUriHelper languageCloudUriHelper, IProcessStarter processStarter)
			: base(processStarter, new NotificationCommandData { CommandText = StringResources.OpenTaskInLanguageCloudCommandTitle,
				CommandToolTip = StringResources.OpenTaskInLanguageCloudCommandTip })
		{
			_groupKey = groupKey;
			_notificationId = notificationId;
			_taskId = taskId;
			_eventAggregator = eventAggregator;
			_languageCloudUriHelper = languageCloudUriHelper;
		}

		public override void Execute(object parameter)
		{
			// The address is built fresh on each run from the constant pattern and the stored task
			// id.
			_processStarter.StartBrowser(_languageCloudUriHelper.GetLocalizedWebpage(string.Format(TranslationStudioConstants.LanguageCloud_TaskDetailsTaskUrl, _taskId)));
			// This is published only after StartBrowser returns. If starting the browser throws,
			// the notification stays.
			_eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
		}
	}
}
