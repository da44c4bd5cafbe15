/*
 * Creates an AddFilesOrchestrator from services injected once at construction, combined with a
 * dispatcher that the caller passes on each call. Each call to GetAddFilesOrchestrator builds a
 * fresh dialog-in-wizard service. That service is bound to whatever the studio reports as its
 * default owner window at that moment, not at the time the builder was created.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;


namespace MideLix.ProjectManagement.UI.Helpers.AddFilesCommand
{
    /// <summary>
    /// Supplies the orchestrator that adds files to a project (a published project's through the project server's
    /// service, which 318's orchestrator takes).
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class AddFilesOrchestratorBuilder : IAddFilesOrchestratorBuilder
    {
     
        private readonly IStudio _studio;
        private readonly IJobService _jobService;
        private readonly ITelemetryService _telemetryService;
        private readonly IMessageService _messageService;
        private readonly IServerProjectService _serverProjectService;

        /// <summary>
        /// None of the five services is checked for null; each is only stored here and first used
        /// when GetAddFilesOrchestrator runs.
        /// </summary>
        public AddFilesOrchestratorBuilder(IStudio studio, IJobService jobService,  ITelemetryService telemetryService, IMessageService messageService,
            IServerProjectService serverProjectService)
        {
            _serverProjectService = serverProjectService;
            _studio = studio;
            _jobService = jobService;
            _telemetryService = telemetryService;
            _messageService = messageService;
        }

        /// <summary>
        /// The dispatcher is taken per call rather than kept on the builder, so different callers
        /// can supply their own. A new orchestrator and a new dialog service are returned every
        /// time.
        /// </summary>
        public AddFilesOrchestrator GetAddFilesOrchestrator(DispatcherService dispatcherService)
        {
            IShowDialogInWizard showDialogInWizard = new ShowDialogInWizardService(_studio.DefaultOwnerWindow);
            return new AddFilesOrchestrator(dispatcherService, _messageService, showDialogInWizard, _jobService, _telemetryService, _serverProjectService);
        }
    }
}
