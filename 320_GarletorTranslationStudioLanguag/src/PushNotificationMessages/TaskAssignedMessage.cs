/*
 * Handles the "TaskAssigned" push message, whose payload names a project and a set of task ids.
 * Processing continues only when the loaded project already has manual tasks matching those ids
 * and every matching task has an assigned user id. The project is then refreshed through the
 * project list synchronizer, the matching tasks are looked up again, and the UI work is queued
 * through the application dispatcher. That queued work shows a notification only if the API
 * context's user id is among the assignees, and it publishes the file view, file count and project
 * files events on each such run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.ProjectApi.Implementation.LanguageCloud;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels;
using MideLix.PushNotificationProvider.Messages;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages
{
    internal class TaskAssignedMessage : IMessage
    {
        private readonly INotificationShower _notificationShower;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationDispatcher _applicationDispatcher;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ILogger<TaskAssignedMessage> _logger;

        public TaskAssignedMessage(
            INotificationShower notificationShower,
            IProjectManagementService projectManagementService,
            IEventAggregator eventAggregator,
            IApplicationDispatcher applicationDispatcher,
            ILanguageCloudService languageCloudService,
            ILogger<TaskAssignedMessage> logger)
        {
            _notificationShower = notificationShower;
            _projectManagementService = projectManagementService;
            _eventAggregator = eventAggregator;
            _applicationDispatcher = applicationDispatcher;
            _languageCloudService = languageCloudService;
            _logger = logger;
        }

        public string Key => "TaskAssigned";

        /// <summary>
        /// Routing check: returns true only if some loaded project carries this exact Guid.
        /// </summary>
        public bool CanProcessFor(Guid guid)
        {
            return _projectManagementService.Projects.Any(project => project.Guid == guid);
        }

        public Guid GetTargetId(string payload)
        {
            var model = JsonConvert.DeserializeObject<TaskAssignedModel>(payload);
            return model.ProjectId.ToGuid();
        }

        public async Task ProcessAsync(string payload)
        {
            var model = JsonConvert.DeserializeObject<TaskAssignedModel>(payload);
            var projectGuid = model.ProjectId.ToGuid();
            _logger.LogInformation($"Processing {Key} message for {projectGuid}");

            // Converted once up front so that both task lookups below compare against the same
            // Guid set.
            var taskGuids = model.TaskIds.Select(id => id.ToGuid()).ToArray();

            var localLCProject = _projectManagementService.Projects.FirstOrDefault(project => project.Guid == projectGuid);
            // Read from local state before the refresh. A task matches when any Guid from its Id's
            // ToGuidArray equals any requested id. For example, requested ids [A, B] and a task
            // whose Id yields [C, B] match through B. The null-conditional operators make the
            // result null when the project is unknown.
            var taskUserIds = localLCProject?.ManualTasks
                .Where(task => taskGuids.Any(guid => task.Id.ToGuidArray().Contains(guid)))
                ?.Select(task => task.AssignedTo?.UserId)?.ToArray();
            // Skipped when the project is unknown, no local task matches, or any matching task
            // lacks an assigned user id; a single unassigned match is enough to skip the whole
            // message.
            if (localLCProject != null && taskUserIds != null && taskUserIds.Length > 0 && taskUserIds.All(p => p != null))
            {
                var result = await _projectManagementService.ProjectListSynchronizer.RefreshProjectAsync(localLCProject,
                    "SyncCloudProjectOperation");
                if (result.Result is RefreshOperationsResult refreshResult && refreshResult.WasPerformed)
                {
                    // Evaluated again rather than reusing the earlier query result, so it reads
                    // ManualTasks as they stand after RefreshProjectAsync returns.
                    var tasks = localLCProject.ManualTasks
                        .Where(task => taskGuids.Any(guid => task.Id.ToGuidArray().Contains(guid)))
                        .ToList();

                    // Unlike the earlier check, null user ids are not filtered out here.
                    var taskUserIdsForLccProject = tasks
                        .Select(task => task.AssignedTo?.UserId).ToArray();

                    _applicationDispatcher.BeginInvoke(
                        () =>
                        {
                            // The notification appears only for the current API context user;
                            // updates for other assignees still trigger the events below.
                            if (taskUserIdsForLccProject.Contains(_languageCloudService.ApiContext.UserId))
                            {
                                // Each notification gets a fresh Guid, is owned by the project
                                // Guid, and is shown under the shared push notification group key
                                // and title.
                                _notificationShower.Create(
                                        StringResources.PushNotificationTaskAssignedTitle, Guid.NewGuid())
                                    .WithOwner(projectGuid)
                                    .WithAlwaysVisibleDetails(new List<string>
                                    {
                                        string.Format(StringResources.PushNotificationNewTaskAssignedDescription,
                                            localLCProject.Name)
                                    })
                                    .Show(Constants.PushNotificationGroupKey,
                                        StringResources.PushNotificationGroupTitle);
                            }

                            _eventAggregator.Publish<RefreshFilesViewServiceEvent>(
                                new RefreshFilesViewServiceEvent());
                            _eventAggregator.Publish(new FilesCountChangedEvent(localLCProject.Guid));
                            _eventAggregator.Publish(new ProjectFilesUpdatedEvent(localLCProject.Guid));
                        });
                }
            }
            else
            {
                _logger.LogDebug($"Project with Id {projectGuid} was not found in projects list or no manual tasks yet present");
            }
        }
    }
}
