/*
 * Contract for the file commands of the add-files view, which add or remove files and change file
 * usage, plus apply and cancel for an AddFilesWindow. The folder commands are kept separately in
 * IFolderCommandsProvider.
 */
using System.Windows.Input;
using Garletor.Platform.UI.Dialogs;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using MideLix.ProjectManagement.UI.View;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand
{
    public interface IFilesCommandsProvider
    {
        ICommand GetAddFilesCommand(IFileDataController dataController, IDisposableWin32Window owner);
        ICommand GetChangeFileUsageCommand(IFileDataController fileDataController, bool canChangeToLocalizable);
        ICommand GetRemoveFilesCommand(IFileDataController projectFileDataController);

        ICommand GetApplyAddFilesChangesCommand(AddFilesWindow window);
        ICommand GetCancelAddFilesCommand(AddFilesWindow window);
    }
}
