/*
 * A notification command that opens the related project's stages page in the Language Cloud web
 * app and then removes its own notification from its group through the event aggregator. The group
 * key, notification id and project id passed to the constructor identify both the page to open and
 * the notification to remove.
 */
namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    using System;
    using System.Diagnostics;

    using Garletor.BestMatchServiceStudioIntegration.Common;
    using Garletor.Desktop.Platform.Implementation.Notifications.Events;
    using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
    using Garletor.Desktop.Platform.Services;
    using Garletor.TranslationStudio.Common.Helpers;

    public class OpenProjectInLanguageCloudCommand : INotificationCommand
    {
        private readonly Guid _notificationId;
        private readonly string _groupKey;
        private readonly Guid _projectId;
        private readonly IEventAggregator _eventAggregator;

        private readonly LanguageCloudUriHelper _languageCloudUriHelper;

        public OpenProjectInLanguageCloudCommand(string groupKey, Guid notificationId, Guid projectId, IEventAggregator eventAggregator, LanguageCloudUriHelper languageCloudUriHelper)
        {
            CommandText = StringResources.OpenProjectInLanguageCloudCommandTitle;
            CommandToolTip = StringResources.OpenProjectInLanguageCloudCommandTip;

            _groupKey = groupKey;
            _notificationId = notificationId;
            _projectId = projectId;
            _eventAggregator = eventAggregator;

            _languageCloudUriHelper = languageCloudUriHelper;
        }

        public event EventHandler CanExecuteChanged;

        public string CommandText { get; set; }

        public string CommandToolTip { get; set; }

        public System.Drawing.Icon CommandIcon { get; set; }

        public bool CanExecute(object parameter)
        {
            // The command is always available, and this class never raises CanExecuteChanged.
            return true;
        }

        public void Execute(object parameter)
        {
            // The project Guid is converted to the id format the stages URL template expects. The
            // account-scoped address is then opened with the shell's default handler.
            Process.Start(_languageCloudUriHelper.GetLanguageCloudWithAccountUrl(string.Format(Constants.ProjectStagesUrl, GuidToMongoIdConverter.ConvertToMongoId(_projectId))));
            // Publishing the removal event after the page opens dismisses this notification once
            // it has been used.
            _eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
        }
    }
}
