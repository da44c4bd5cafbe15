/*
 * Notification command that, when clicked, opens one project file in the editor at the workflow
 * stage of the last cloud manual task in that file's history. It finds the project management
 * service on the active window, looks up the project by GUID, and then finds the file whose Guid
 * equals the stored file id. If the service, project, file or a matching task is missing, nothing
 * opens and no error is raised. In every case it then publishes an event that removes the
 * notification from its group, so the notification is cleared even when no file opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using static Garletor.Desktop.Platform.StudioPlatform;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.LanguageCloudTasks;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    public class OpenFileInEditorCommand : NotificationCommand
    {
        private readonly string _groupKey;
        private readonly IEventAggregator _eventAggregator;
        private Guid _notificationId;
        private readonly Guid _projectGuid;
        private readonly Guid _translatableFileId;
        private readonly ITranslatableFileOpener _translatableFileOpener;

        /// <summary>
        /// The text argument is used as both the command label and its tooltip.
        /// </summary>
        public OpenFileInEditorCommand(string groupKey, Guid notificationId, IEventAggregator eventAggregator, Guid projectGuid, string text, Guid translatableFileId, ITranslatableFileOpener translatableFileOpener)
            : base(new NotificationCommandData { CommandText = text, CommandToolTip = text })
        {
            _groupKey = groupKey;
            _notificationId = notificationId;
            _eventAggregator = eventAggregator;
            _projectGuid = projectGuid;
            _translatableFileId = translatableFileId;
            _translatableFileOpener = translatableFileOpener;
        }

        public override void Execute(object parameter)
        {
            // The boolean result is ignored; the null check on the out variable below decides
            // whether to go on.
            Studio.ActiveWindow.ServiceContext.TryGetService<IProjectManagementService>(out var projectManagementService);
            if (projectManagementService != null)
            {
                //open the project file in the workflow stage of its last LC task
                var project = projectManagementService.ProjectsProvider.GetProject(_projectGuid);

                if (project != null)
                {
                    var projectFile = project.GetAllProjectFiles().FirstOrDefault(file => file.Guid.Equals(_translatableFileId));

                    if (projectFile != null)
                    {
                        // If TaskFileHistory is null, taskFiles is null and the null-conditional
                        // call below makes the pattern match fail, so nothing opens.
                        var taskFiles = projectFile.TaskFileHistory?
                            .Select(t => t.Task);

                        // Non-cloud tasks are filtered out first, then the last remaining one in
                        // history order wins: for a history of cloud task A, cloud task B, then a
                        // non-cloud task C, B's WorkflowStage is used.
                        if (taskFiles?.OfType<ICloudManualTask>().LastOrDefault() is ICloudManualTask lastTask)
                        {
                            _translatableFileOpener.OpenTranslatableFiles(new List<ITranslatableFile> { projectFile as ITranslatableFile }, lastTask.WorkflowStage);
                        }
                    }
                }
            }

            //mark the notification as read and remove it from the queue (so that Studio
            //doesn't resent it at the start of the next session).

            _eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupKey, _notificationId));
        }
    }
}
