/*
 * Builds the view model for the add-files control of one project. The single commands object held
 * by this builder is first configured with the project and owner window through BuildCommands. It
 * is then handed to the new view model, together with a folder service, a dispatcher and a file
 * data controller that the command service supplies for that project.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Dialogs;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.Helpers.AddFilesCommand
{
    [ExcludeFromCodeCoverage]
    public class AddFilesViewModelBuilder : IAddFilesViewModelBuilder
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IChangeFileTypeService _changeFileTypeService;
        private readonly IAddFilesCommandService _addFilesCommandService;
        private readonly IAddFilesViewModelCommands _addFilesViewModelCommands;

        public AddFilesViewModelBuilder(IEventAggregator eventAggregator, IChangeFileTypeService changeFileTypeService, IAddFilesCommandService addFilesCommandService, IAddFilesViewModelCommands addFilesViewModelCommands)
        {
            _eventAggregator = eventAggregator;
            _changeFileTypeService = changeFileTypeService;
            _addFilesCommandService = addFilesCommandService;
            _addFilesViewModelCommands = addFilesViewModelCommands;
        }

        public AddFilesViewModel GetAddFilesViewModel(IProject project, IDisposableWin32Window owner)
        {
            // BuildCommands has to run before the view model is constructed, so that the commands
            // object already targets this project and owner when the view model receives it.
            // Because one instance is kept in a field, every call passes that same object along.
            _addFilesViewModelCommands.BuildCommands(project, owner);
            return new AddFilesViewModel(_eventAggregator, _addFilesCommandService.GetProjectFolderService(project), _addFilesCommandService.GetDispatcherService(), _addFilesViewModelCommands,_addFilesCommandService.GetProjectFileDataController(project) ,_changeFileTypeService);
        }
    }
}
