/*
 * Handles the "ProjectUpdated" push message by reading the payload's projectId as a Guid, finding
 * the matching locally loaded project, and refreshing it through the project list synchronizer.
 * CanProcessFor and GetTargetId let the caller route a message to a project before ProcessAsync
 * runs. Each method deserializes the payload on its own, so no state is carried between calls.
 * When the refresh reports that it was performed, the project list refresh and two view events are
 * queued through the application dispatcher. Payloads for unknown projects are only logged.
 */
using System;
using System.Threading.Tasks;
using MideLix.PushNotificationProvider.Messages;
using Garletor.Desktop.Platform.DispatcherWrapper;

using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels;
using Garletor.TranslationStudio.Api.Common;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.LanguageCloud;
using Garletor.ProjectApi.Events;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages
{
    public class ProjectUpdatedMessage : IMessage
    {
        private readonly IProjectManagementService _projectManagementService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationDispatcher _applicationDispatcher;
        private readonly ILogger<ProjectUpdatedMessage> _logger;

        public ProjectUpdatedMessage(
            IProjectManagementService projectManagementService,
            IEventAggregator eventAggregator,
            IApplicationDispatcher applicationDispatcher,
            ILogger<ProjectUpdatedMessage> logger)
        {
            _projectManagementService = projectManagementService;
            _eventAggregator = eventAggregator;
            _applicationDispatcher = applicationDispatcher;
            _logger = logger;
        }

        /// <summary>
        /// Key that identifies this handler; it is also used in the processing log line.
        /// </summary>
        public string Key => "ProjectUpdated";

        /// <summary>
        /// Returns true only when a loaded project has exactly this Guid; an unknown Guid gives
        /// false.
        /// </summary>
        public bool CanProcessFor(Guid guid)
        {
            return _projectManagementService.Projects.Any(project => project.Guid == guid);
        }

        public Guid GetTargetId(string payload)
        {
            // Because projectId is marked Required.Always, deserialization throws when the field
            // is absent.
            var model = JsonConvert.DeserializeObject<ProjectUpdatedModel>(payload);
            return model.ProjectId.ToGuid();
        }

        public async Task ProcessAsync(string payload)
        {
            var model = JsonConvert.DeserializeObject<ProjectUpdatedModel>(payload);

            var projectGuid = model.ProjectId.ToGuid();
            _logger.LogInformation($"Processing {Key} message for {projectGuid}");

            var localLCProject = _projectManagementService.Projects.FirstOrDefault(p => p.Guid == projectGuid);
            if (localLCProject != null)
            {
                var result = await _projectManagementService.ProjectListSynchronizer.RefreshProjectAsync(localLCProject, "SyncCloudProjectOperation");
                // The views and events are refreshed only if the synchronizer returned a
                // RefreshOperationsResult with WasPerformed set; any other result leaves them
                // untouched.
                if (result.Result is RefreshOperationsResult refreshResult && refreshResult.WasPerformed)
                {
                    _applicationDispatcher.BeginInvoke(
                        () =>
                        {
                            _projectManagementService.RefreshProjects();
                            _eventAggregator.Publish<RefreshFilesViewServiceEvent>(new RefreshFilesViewServiceEvent());
                            // This is the Guid of the local project found above, which equals
                            // projectGuid because of the lookup condition.
                            _eventAggregator.Publish(new ProjectFilesUpdatedEvent(localLCProject.Guid));
                        });
                }
            }
            else
            {
                _logger.LogDebug($"Project with Id {projectGuid} was not found in projects list");
            }
        }
    }
}
