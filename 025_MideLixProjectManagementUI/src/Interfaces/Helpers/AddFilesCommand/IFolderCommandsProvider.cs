/*
 * Contract for the four folder commands of the add-files view. FolderCommandsProvider implements
 * it by building the matching AddFilesControl command from each argument.
 */
using System.Windows.Input;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand
{
    public interface IFolderCommandsProvider
    {
        ICommand GetProjectFolderSelectionCommand(IProjectFolderService projectFolderService);
        ICommand GetCreateNewFolderCommand(IFileDataController projectFileDataController);
        ICommand GetAddFolderCommand(IFileDataController dataController);
        ICommand GetRemoveFolderCommand(IProjectFolderService projectFolderService);
    }
}
