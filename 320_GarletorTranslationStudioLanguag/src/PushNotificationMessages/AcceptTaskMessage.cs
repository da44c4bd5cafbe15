/*
 * Handles a "TaskAccepted" push notification for a Language Cloud project. CanProcessFor and
 * GetTargetId give the project id from the payload and check whether that project is in the local
 * project list. ProcessAsync parses the payload again, looks up the local project and asks the
 * project list synchronizer to refresh it. When the refresh reports that it did work, the files
 * views are told to update through events published on the UI dispatcher.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels;
using System;
using System.Linq;
using System.Threading.Tasks;
using MideLix.PushNotificationProvider.Messages;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages
{
    public class AcceptTaskMessage : IMessage
    {
        private readonly IProjectManagementService _projectManagementService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationDispatcher _applicationDispatcher;
        private readonly ILogger<AcceptTaskMessage> _logger;

        public AcceptTaskMessage(IProjectManagementService projectManagementService, IEventAggregator eventAggregator, IApplicationDispatcher applicationDispatcher, ILogger<AcceptTaskMessage> logger)
        {
            _projectManagementService = projectManagementService;
            _eventAggregator = eventAggregator;
            _applicationDispatcher = applicationDispatcher;
            _logger = logger;
        }

        /// <summary>
        /// Message type this handler answers to; an instance is registered with the SignalR client
        /// under this key.
        /// </summary>
        public string Key => "TaskAccepted";
        /// <summary>
        /// True only when a project with exactly this Guid is in the service's current project
        /// list; a project not yet loaded locally makes the message unprocessable.
        /// </summary>
        public bool CanProcessFor(Guid guid)
        {
            return _projectManagementService.Projects.Any(project => project.Guid == guid);
        }

        /// <summary>
        /// The payload's string ProjectId is turned into a Guid with ToGuid, so the id must be in a
        /// form that extension accepts.
        /// </summary>
        public Guid GetTargetId(string payload)
        {
            var model = JsonConvert.DeserializeObject<AcceptTaskModel>(payload);
            return model.ProjectId.ToGuid();
        }

        public async Task ProcessAsync(string payload)
        {

            var model = JsonConvert.DeserializeObject<AcceptTaskModel>(payload);
            var projectGuid = model.ProjectId.ToGuid();
            _logger.LogInformation($"Processing {Key} message for {projectGuid}");

            // The lookup is repeated here because the project list can change between
            // CanProcessFor and processing; if the project is gone, the message is dropped without
            // a refresh.
            var localLcProject = _projectManagementService.Projects.FirstOrDefault(project => project.Guid == projectGuid);
            if (localLcProject == null)
            {
                return;
            }

            // The refresh runs the named sync operation on the local project object, so the events
            // below use that object's Guid.
            var refreshOperationProjectOperationResult = await _projectManagementService.ProjectListSynchronizer.RefreshProjectAsync(localLcProject, "SyncCloudProjectOperation");

            // Events are published only for a RefreshOperationsResult whose WasPerformed is true;
            // any other result type, or a refresh that did nothing, ends processing silently.
            if (refreshOperationProjectOperationResult.Result is Garletor.ProjectApi.Implementation.LanguageCloud.RefreshOperationsResult refreshResult &&
                refreshResult.WasPerformed)
            {
                // UI refresh on again UI thread needed
                _applicationDispatcher.BeginInvoke(() =>
                {
                    // All three events go out in this order, inside one dispatcher call: files
                    // view refresh, files count change, then project files updated.
                    _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
                    _eventAggregator.Publish(new FilesCountChangedEvent(localLcProject.Guid));
                    _eventAggregator.Publish(new ProjectFilesUpdatedEvent(localLcProject.Guid));
                });
            }
        }
    }
}
