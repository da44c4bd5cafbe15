/*
 * Notification action that opens the settings category of a given project and then removes its own
 * notification from the group it was added to. It is always executable, and its text doubles as
 * the tooltip.
 */
using System;
using System.Drawing;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
    public class OpenProjectSettingsCommand : INotificationCommand
    {
        private Guid _notificationId;
        private readonly string _groupKey;
        private readonly IEventAggregator _eventAggregator;
        private readonly IProject _project;
        private readonly IProjectManagementService _projectManagementService;

        public OpenProjectSettingsCommand(string groupKey, Guid notificationId, IEventAggregator eventAggregator,
            string text, IProject project, IProjectManagementService projectManagementService)
        {
            CommandText = text;
            CommandToolTip = text;
            _groupKey = groupKey;
            // The group key and id must match those the notification was added with, for Execute
            // to remove that notification.
            _notificationId = notificationId;
            _eventAggregator = eventAggregator;
            _project = project;
            _projectManagementService = projectManagementService;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // The operation and category are named by string, so Execute depends on the project
            // recognising these names; the notification is removed only after this call returns.
            _project.ExecuteOperation("OpenSettingsOperation", _projectManagementService, new[] { "ProjectSettingsCategory" });
            _eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
        }

        public event EventHandler CanExecuteChanged;
        public string CommandText { get; set; }

        public string CommandToolTip { get; set; }
        public Icon CommandIcon { get; set; }
    }
}
