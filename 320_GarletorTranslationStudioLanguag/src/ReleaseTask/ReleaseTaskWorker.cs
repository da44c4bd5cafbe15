/*
 * Releases a completed manual task back to Language Cloud. Execute runs synchronous gates in order
 * (task status, user confirmation, closing the task's files in the editor, login), and any failed
 * gate simply returns. It then builds a StudioBFF client for the project's account and starts
 * RunReleaseAsync. That method runs the release operation, refreshes the project from the cloud,
 * and, only when the refresh did work, publishes file view events on the UI dispatcher.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.ProjectApi.Events;
using Garletor.ProjectApi.Implementation.LanguageCloud;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.TranslationStudio.LanguageCloud.ReleaseTask
{
    public class ReleaseTaskWorker : IReleaseTaskWorker
    {
        private readonly ICloseFilesOpenedInEditorCommand _closeFilesCommand;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IMessageService _messageService;
        private readonly ITaskManagementService _taskManagementService;
        private readonly IApiContext _apiContext;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IApplicationDispatcher _applicationDispatcher;

        public ReleaseTaskWorker(IMessageService messageService, ICloseFilesOpenedInEditorCommand closeFilesCommand, 
            ILanguageCloudService languageCloudService, IApiClientBuilder apiClientBuilder, 
            IEventAggregator eventAggregator, ITaskManagementService taskManagementService,
            IApiContext apiContext, IProjectManagementService projectManagementService, IApplicationDispatcher applicationDispatcher)
        {
            _messageService = messageService;
            _closeFilesCommand = closeFilesCommand;
            _languageCloudService = languageCloudService;
            _apiClientBuilder = apiClientBuilder;
            _eventAggregator = eventAggregator;
            _taskManagementService = taskManagementService;
            _apiContext = apiContext;
            _projectManagementService = projectManagementService;
            _applicationDispatcher = applicationDispatcher;
        }

        /// <summary>
        /// The order of the checks matters: the question is asked before any files are closed, and
        /// login is only attempted after the files are closed.
        /// </summary>
        public void Execute(IProject project, IManualTask task, IProjectFile[] files)
        {
            // Any status other than Completed stops here, without a question or a message.
            if (task.Status != Garletor.ProjectApi.TaskStatus.Completed)
            {
                // task must be completed before release can start
                return;
            }

            // Answering No stops here, before any editor files are closed.
            if (_messageService.AskYesNoQuestion(StringResources.ReleaseTask_ConfirmRelease,
                    StringResources.ReleaseTask) == Buttons.No)
            {
                // user cancelled
                return;
            }

            // CloseFiles returns false when closing was aborted, so the release never starts with
            // the task's files still open.
            if (!_closeFilesCommand.CloseFiles(files, task))
            {
                // aborted by user
                return;
            }

            // The login dialog is shown only when no account is logged in; if EnsureLoggedIn still
            // fails, the release does not start.
            if (!_apiContext.HasAccountLoggedIn)
            {
                if (!_languageCloudService.EnsureLoggedIn(new LoginInformation { ShowLoginDialog = true }))
                {
                    // not logged in
                    return;
                }
            }

            // The client is built for the project's own AccountId rather than for whichever tenant
            // is selected.
            var studioBFFService = _apiClientBuilder.BuildWithMultiTenant<IStudioBFFService, StudioBFFService>(project.AccountId);

            // The returned task is not awaited, so Execute returns as soon as the release has
            // started; the rest runs on after the UI gates.
            RunReleaseAsync(project, task, studioBFFService);
        }

        private async System.Threading.Tasks.Task RunReleaseAsync(IProject project, IManualTask task, IStudioBFFService studioBFFService)
        {
            // The named release operation runs on the project with the BFF client, the task
            // management service and the task; if it fails, no refresh or events follow.
            var projectOperationResult = await project.ExecuteOperationAsync("ReleaseTaskFileInLanguageCloudOperation", studioBFFService, _taskManagementService, task);
            if (!projectOperationResult.IsSuccesful)
            {
                return;
            }

            // The project is re-synchronized so that the local state shows the release.
            var refreshOperationProjectOperationResult = await _projectManagementService.ProjectListSynchronizer.RefreshProjectAsync(project, "SyncCloudProjectOperation");

            // Stops unless the result is a RefreshOperationsResult with WasPerformed set.
            if (!(refreshOperationProjectOperationResult.Result is RefreshOperationsResult result) ||
                !result.WasPerformed)
            {
                return;
            }
            // UI refresh on again UI thread needed
            _applicationDispatcher.BeginInvoke(() =>
            {
                // Only the files view and project-files events are published here, with no files
                // count event.
                _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
                _eventAggregator.Publish(new ProjectFilesUpdatedEvent(project.Guid));
            });
        }
    }
}
