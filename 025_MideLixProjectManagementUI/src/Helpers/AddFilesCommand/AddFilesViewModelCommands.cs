/*
 * Holds the add files view model's eight commands, which stay null until BuildCommands runs.
 * BuildCommands asks the command service for the project's file data controller, then for the
 * folder service over that controller, and hands them to the commands builder. Every command from
 * one build therefore works on the same controller and folder service.
 */
using System.Windows.Input;
using Garletor.Platform.UI.Dialogs;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;

namespace MideLix.ProjectManagement.UI.Helpers.AddFilesCommand
{
    /// <summary>
    /// The add files view model's commands, made by the commands builder over the file data controller and folder
    /// service the command service keeps for the project.
    /// </summary>
    public class AddFilesViewModelCommands : IAddFilesViewModelCommands
    {
        private readonly IAddFilesViewModelCommandsBuilder _commandsBuilder;
        private readonly IAddFilesCommandService _addFilesCommandService;

        public AddFilesViewModelCommands(IAddFilesViewModelCommandsBuilder commandsBuilder, IAddFilesCommandService addFilesCommandService)
        {
            _commandsBuilder = commandsBuilder;
            _addFilesCommandService = addFilesCommandService;
        }

        /// <summary>
        /// Set only by BuildCommands; calling it again replaces every command with ones made for
        /// the new project.
        /// </summary>
        public ICommand AddExistingFolderCommand { get; private set; }

        public ICommand AddExistingFilesCommand { get; private set; }

        public ICommand CreateNewFolderCommand { get; private set; }

        public ICommand ChangeFileUsageCommand { get; private set; }

        public ICommand ProjectFolderSelectionCommand { get; private set; }

        public ICommand RemoveFilesCommand { get; private set; }

        public ICommand RemoveFolderCommand { get; private set; }

        public ICommand WindowLoadedCommand { get; private set; }

        /// <summary>
        /// The files of a project made already may be made localizable, as in the new project wizard.
        /// </summary>
        public void BuildCommands(IProject project, IDisposableWin32Window owner)
        {
            // The folder service is made over this controller, so this call has to come first.
            var dataController = _addFilesCommandService.GetProjectFileDataController(project);
            var folderService = _addFilesCommandService.GetProjectFolderService(dataController);
            // Adding and creating folders, changing file usage, removing files and the window
            // loaded step go through the controller; folder selection and folder removal go
            // through the folder service.
            AddExistingFolderCommand = _commandsBuilder.GetAddFolderCommand(dataController);
            // Only the add files command takes the owner window, for the dialogs it opens.
            AddExistingFilesCommand = _commandsBuilder.GetAddFilesCommand(dataController, owner);
            CreateNewFolderCommand = _commandsBuilder.GetCreateNewFolderCommand(dataController);
            ChangeFileUsageCommand = _commandsBuilder.GetChangeFileUsageCommand(dataController, true);
            ProjectFolderSelectionCommand = _commandsBuilder.GetProjectFolderSelectionCommand(folderService);
            RemoveFilesCommand = _commandsBuilder.GetRemoveFilesCommand(dataController);
            RemoveFolderCommand = _commandsBuilder.GetRemoveFolderCommand(folderService);
            WindowLoadedCommand = _commandsBuilder.GetWindowLoadedCommand(dataController);
        }
    }
}
