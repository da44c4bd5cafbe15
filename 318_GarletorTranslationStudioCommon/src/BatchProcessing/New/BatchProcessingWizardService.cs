/*
 * Backend service for the batch-processing wizard that acts when the wizard finishes or is
 * cancelled. SetSharedData must be called before either of those, because both read the project
 * and the logon flags from the model it stores. In both cases, a published project whose logon did
 * not fail, was not cancelled and hit no connection error gets the server's synchronization thread
 * resumed. Finishing also publishes two events: one that the wizard closed and one that the
 * project's files changed.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
	internal class BatchProcessingWizardService : AbstractWizardBackendService, IBatchProcessingWizardService
	{
        private readonly IEventAggregator _eventAggregator;
        private readonly IServerProjectService _serverProjectService;
        private IBatchProcessingSharedData _model;

		public BatchProcessingWizardService(
            IEventAggregator eventAggregator,
            IServerProjectService serverProjectService)
		{
            _eventAggregator = eventAggregator;
            _serverProjectService = serverProjectService;
		}

        public override void SetSharedData(ISharedWizardData data)
        {
            // The as cast yields null for shared data that does not implement
            // IBatchProcessingSharedData.
            _model = data as IBatchProcessingSharedData;
        }

        public override void ExecuteFinish()
        {
            base.ExecuteFinish();

            if (_model.Project.IsPublished && !_model.LogonCancelled && !_model.LogonFailed && !_model.ServerConnectionError)
            {
                _serverProjectService.CommuteServerManager.ResumeSynchronizationThread();
            }

            // These events are published only on finish; a cancel sends neither of them.
            _eventAggregator.Publish(new BatchTaskWizardClosedOrFinished(_model.Project.Guid));
            _eventAggregator.Publish(new ProjectFilesUpdatedEvent(_model.Project.Guid));
        }

        public override void ExecuteCancel()
        {
            base.ExecuteCancel();

            if (_model.Project.IsPublished && !_model.LogonCancelled && !_model.LogonFailed && !_model.ServerConnectionError)
            {
                _serverProjectService.CommuteServerManager.ResumeSynchronizationThread();
            }
        }
    }
}
