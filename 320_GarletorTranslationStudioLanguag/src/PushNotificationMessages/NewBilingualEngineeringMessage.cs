/*
 * Handles a "NewBilingualEngineeringTask" push message by re-syncing the matching local project
 * and, if the sync really did work, telling the user and the UI. The payload's ProjectId picks the
 * project, which is refreshed through ProjectListSynchronizer.RefreshProjectAsync with
 * "SyncCloudProjectOperation". Only a RefreshOperationsResult with WasPerformed set leads on. It
 * then shows a notification naming the project and publishes three events, all through the
 * application dispatcher. If no project matches, nothing happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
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
    internal class NewBilingualEngineeringMessage: IMessage
    {
        private readonly INotificationShower _notificationShower;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationDispatcher _applicationDispatcher;
        private readonly ILogger<NewBilingualEngineeringMessage> _logger;
        
        public NewBilingualEngineeringMessage(INotificationShower notificationShower, IProjectManagementService projectManagementService, IEventAggregator eventAggregator,
            IApplicationDispatcher applicationDispatcher, ILogger<NewBilingualEngineeringMessage> logger)
        {
            _notificationShower = notificationShower;
            _projectManagementService = projectManagementService;
            _eventAggregator = eventAggregator;
            _applicationDispatcher = applicationDispatcher;
            _logger = logger;
        }

        public string Key => "NewBilingualEngineeringTask";

        public bool CanProcessFor(Guid guid) => _projectManagementService.Projects.Any(project => project.Guid == guid);

        public Guid GetTargetId(string payload)
        {
            var newBilingualEngineeringModel = JsonConvert.DeserializeObject<NewBilingualEngineeringModel>(payload);
            return newBilingualEngineeringModel.ProjectId.ToGuid();
        }

        public async Task ProcessAsync(string payload)
        {
            var newBilingualEngineeringModel = JsonConvert.DeserializeObject<NewBilingualEngineeringModel>(payload);
            var projectGuid = newBilingualEngineeringModel.ProjectId.ToGuid();
            _logger.LogInformation($"Processing {Key} message for {projectGuid}");
            
            // The null check means that a project no longer in the list when the message is
            // processed is ignored without error.
            var localLCProject = _projectManagementService.Projects.FirstOrDefault(project => project.Guid == projectGuid);
            if (localLCProject != null)
            {
                var syncProjectOperationResult = await _projectManagementService.ProjectListSynchronizer.RefreshProjectAsync(localLCProject, "SyncCloudProjectOperation");
                // A result of another type, or one where WasPerformed is false, skips the
                // notification and the events, so a sync that did nothing stays silent.
                if (syncProjectOperationResult.Result is RefreshOperationsResult refreshOperationsResult && refreshOperationsResult.WasPerformed)
                {
                    // The notification and the events are handed to the application dispatcher
                    // rather than run on the thread that awaited the refresh.
                    _applicationDispatcher.BeginInvoke(() =>
                    {
                        // A fresh Guid each time makes every message create its own notification.
                        // It is owned by the project Guid and grouped under the shared push
                        // notification group key, and the project name is filled into the
                        // description format.
                        _notificationShower.Create(StringResources.PushNotificationNewBilingualEngineeringTaskTitle, Guid.NewGuid())
                            .WithOwner(projectGuid)
                            .WithAlwaysVisibleDetails(new List<string>
                            {
                                string.Format(
                                    StringResources.PushNotificationNewBilingualEngineeringTaskDescription,
                                    localLCProject.Name)
                            })
                            .Show(Constants.PushNotificationGroupKey, StringResources.PushNotificationGroupTitle);
                        // Three events follow in this order: the files view refresh, then the file
                        // count change and the files update, both for the project's Guid, which
                        // equals projectGuid.
                        _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
                        _eventAggregator.Publish(new FilesCountChangedEvent(localLCProject.Guid));
                        _eventAggregator.Publish(new ProjectFilesUpdatedEvent(localLCProject.Guid));
                    });
                }
            }
        }
    }
}
