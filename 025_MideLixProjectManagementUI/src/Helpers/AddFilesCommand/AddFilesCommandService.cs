using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;

namespace MideLix.ProjectManagement.UI.Helpers.AddFilesCommand
{
    /// <summary>
    /// The add files window's services: the file data controller of the project it adds to (over the orchestrator's
    /// add files job, on the program window's dispatcher) and the folder service over that controller. The window
    /// shows one project at a time: the controller and folder service of the last project asked for are kept, and
    /// given again for it.
    /// </summary>
    public class AddFilesCommandService : IAddFilesCommandService
    {
        private readonly IAddFilesOrchestratorBuilder _addFilesOrchestratorBuilder;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageService _messageService;
        private readonly IStudioWindow _studioWindow;
        private readonly IDirectory _directoryWrapper;
        private IFileDataController _projectFileDataController;
        private IProjectFolderService _projectFolderService;

        public AddFilesCommandService(IAddFilesOrchestratorBuilder addFilesOrchestratorBuilder, IEventAggregator eventAggregator,
            IMessageService messageService, IStudioWindow studioWindow, IDirectory directoryWrapper)
        {
            _addFilesOrchestratorBuilder = addFilesOrchestratorBuilder;
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            _studioWindow = studioWindow;
            _directoryWrapper = directoryWrapper;
        }

        public IFileDataController GetProjectFileDataController(IProject project)
        {
            if (_projectFileDataController?.Project != project)
            {
                var orchestrator = _addFilesOrchestratorBuilder.GetAddFilesOrchestrator(GetDispatcherService());
                _projectFileDataController = new AddFilesProjectFileDataController(project, _eventAggregator, _messageService, _directoryWrapper, orchestrator);
                _projectFolderService = null;
            }
            return _projectFileDataController;
        }

        public IProjectFolderService GetProjectFolderService(IFileDataController projectFileDataController)
        {
            if (_projectFolderService == null || projectFileDataController != _projectFileDataController)
            {
                _projectFileDataController = projectFileDataController;
                _projectFolderService = new ProjectFolderService(projectFileDataController, _eventAggregator);
            }
            return _projectFolderService;
        }

        public IProjectFolderService GetProjectFolderService(IProject project)
        {
            return GetProjectFolderService(GetProjectFileDataController(project));
        }

        public DispatcherService GetDispatcherService()
        {
            return new DispatcherService(_studioWindow);
        }
    }
}
