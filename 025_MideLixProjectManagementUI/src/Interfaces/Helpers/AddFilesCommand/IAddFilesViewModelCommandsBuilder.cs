/*
 * Contract gathering every command the add-files view model binds to: commands for files and
 * folders, apply and cancel for the dialog, and a window-loaded command. Its members are the union
 * of IFilesCommandsProvider and IFolderCommandsProvider, plus GetWindowLoadedCommand.
 */
using System.Windows.Input;
using Garletor.Platform.UI.Dialogs;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using MideLix.ProjectManagement.UI.View;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand
{
    public interface IAddFilesViewModelCommandsBuilder
    {
        ICommand GetAddFilesCommand(IFileDataController dataController, IDisposableWin32Window owner);
        ICommand GetAddFolderCommand(IFileDataController dataController);
        
        /// <summary>
        /// The boolean is passed straight to the command that changes file usage.
        /// </summary>
        ICommand GetChangeFileUsageCommand(IFileDataController fileDataController, bool canChangeToLocalizable);
        ICommand GetCreateNewFolderCommand(IFileDataController projectFileDataController);
        ICommand GetProjectFolderSelectionCommand(IProjectFolderService projectFolderService);
        ICommand GetRemoveFilesCommand(IFileDataController projectFileDataController);
        ICommand GetRemoveFolderCommand(IProjectFolderService projectFolderService);

        /// <summary>
        /// These two take the concrete AddFilesWindow instead of a data controller or folder
        /// service.
        /// </summary>
        ICommand GetApplyAddFilesChangesCommand(AddFilesWindow window);
        ICommand GetCancelAddFilesCommand(AddFilesWindow window);
        ICommand GetWindowLoadedCommand(IFileDataController dataController);
    }
}
