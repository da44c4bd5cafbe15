/*
 * Hands out the folder commands of the add-files view by constructing the AddFilesControl command
 * classes around whichever controller or folder service the caller passes in. Only the add-folder
 * command uses the two injected services; the other three are built from their argument alone.
 * Each call returns a new command, so nothing is cached or shared between callers.
 */
using System.Windows.Input;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;

namespace MideLix.ProjectManagement.UI.Helpers.AddFilesCommand
{
    public class FolderCommandsProvider : IFolderCommandsProvider
    {
        private readonly IStudio _studio;
        private readonly IMessageService _messageService;

        public FolderCommandsProvider(IStudio studio, IMessageService messageService)
        {
            _studio = studio;
            _messageService = messageService;
        }

        public ICommand GetAddFolderCommand(IFileDataController dataController)
        {
            // The studio's active window is read when the command is built, not when it later
            // runs, so the command keeps whichever window was active at that moment.
            return new Garletor.TranslationStudio.Common.AddFilesControl.Commands.AddFolderCommand(dataController,
                _studio.ActiveWindow, _messageService);
        }

        public ICommand GetCreateNewFolderCommand(IFileDataController projectFileDataController)
        {
            return new Garletor.TranslationStudio.Common.AddFilesControl.Commands.CreateNewFolderCommand(
                projectFileDataController);
        }

        public ICommand GetProjectFolderSelectionCommand(IProjectFolderService projectFolderService)
        {
            return new Garletor.TranslationStudio.Common.AddFilesControl.Commands.ProjectFolderSelectionCommand(
                projectFolderService);
        }

        public ICommand GetRemoveFolderCommand(IProjectFolderService projectFolderService)
        {
            return new Garletor.TranslationStudio.Common.AddFilesControl.Commands.RemoveFolderCommand(projectFolderService);
        }
    }
}
