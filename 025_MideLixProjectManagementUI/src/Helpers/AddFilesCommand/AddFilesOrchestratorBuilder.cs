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
    /// Supplies the orchestrator that adds files to a project, resolving the project management
    /// service from the active view on first use.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class AddFilesOrchestratorBuilder : IAddFilesOrchestratorBuilder
    {
     
        private readonly IStudio _studio;
        private readonly IJobService _jobService;
        private readonly ITelemetryService _telemetryService;
        private readonly IMessageService _messageService;
        private IServiceContext _serviceContext;
        private IProjectManagementService _projectManagementService;

        public AddFilesOrchestratorBuilder(IStudio studio, IJobService jobService,  ITelemetryService telemetryService, IMessageService messageService)
        {
            _studio = studio;
            _jobService = jobService;
            _telemetryService = telemetryService;
            _messageService = messageService;
        }

        /// <summary>
        /// Resolved lazily and cached: the first access takes the context of the view active at
        /// that moment, and later view switches do not change it.
        /// </summary>
        private IServiceContext ServiceContext
        {
            get
            {
                if (_serviceContext == null)
                {
                    // Throws if there is no active window or view when first accessed.
                    _serviceContext = _studio.ActiveWindow.ActiveView.ServiceContext;
                }

                return _serviceContext;
            }
        }
        /// <summary>
        /// Cached after the first lookup; a null result is looked up again on the next access.
        /// </summary>
        private IProjectManagementService ProjectManagementService
        {
            get
            {
                if (_projectManagementService == null)
                {
                    _projectManagementService =
                        ServiceContext.GetService<IProjectManagementService>();
                }

                return _projectManagementService;
            }
        }


        public AddFilesOrchestrator GetAddFilesOrchestrator(DispatcherService dispatcherService)
        {
            // Wizard dialogs are owned by the application's default owner window, not by the add
            // files window.
            IShowDialogInWizard showDialogInWizard = new ShowDialogInWizardService(_studio.DefaultOwnerWindow);
            return new AddFilesOrchestrator(dispatcherService, _messageService, showDialogInWizard, ProjectManagementService, _jobService, _telemetryService);
        }
    }
}
