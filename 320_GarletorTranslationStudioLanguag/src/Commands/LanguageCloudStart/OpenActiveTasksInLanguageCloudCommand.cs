/*
 * Opens the Language Cloud active-tasks page in the browser when a notification button is pressed,
 * then publishes an event asking that the notification be removed from its group. The group key
 * and notification id given to the constructor are kept only to build that removal event. The base
 * class receives the process starter and the button text and tooltip.
 */
using System;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Notifications;

namespace Garletor.TranslationStudio.LanguageCloud.Commands.LanguageCloudStart
{
    public class OpenActiveTasksInLanguageCloudCommand : ProcessStarterLanguageCloudCommandBase
    {
        /// <summary>
        /// Together with _groupKey, names the notification that Execute removes after opening the
        /// page.
        /// </summary>
        private readonly Guid _notificationId;
        private readonly string _groupKey;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILanguageCloudUriHelper _languageCloudUriHelper;

        public OpenActiveTasksInLanguageCloudCommand(string groupKey, Guid notificationId, IEventAggregator eventAggregator, ILanguageCloudUriHelper languageCloudUriHelper, IProcessStarter processStarter) : base(processStarter, new NotificationCommandData
        {
            CommandText = StringResources.OpenTaskInLanguageCloudCommandTitle,
            CommandToolTip = StringResources.OpenTaskInLanguageCloudCommandTip
        })
        {
            _groupKey = groupKey;
            _notificationId = notificationId;
            _eventAggregator = eventAggregator;
            _languageCloudUriHelper = languageCloudUriHelper;
        }

        public override void Execute(object parameter)
        {
            // The page address comes from a constant and is localized by the URI helper before it
            // is opened.
            var url = _languageCloudUriHelper.GetLocalizedWebpage(Constants.TasksActiveUrl);
            _processStarter.StartBrowser(url);

            // Published only after StartBrowser returns; if it throws, the removal event is never
            // sent and the notification stays in the group.
            _eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
        }
    }
}
