using System.Windows.Input;
using Garletor.Platform.UI.Dialogs;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand
{
    /// <summary>
    /// The add files view model's commands, built for one project and the window that owns their dialogs.
    /// </summary>
    public interface IAddFilesViewModelCommands
    {
        void BuildCommands(IProject project, IDisposableWin32Window owner);

        ICommand AddExistingFolderCommand { get; }

        ICommand AddExistingFilesCommand { get; }

        ICommand CreateNewFolderCommand { get; }

        ICommand ChangeFileUsageCommand { get; }

        ICommand ProjectFolderSelectionCommand { get; }

        ICommand RemoveFilesCommand { get; }

        ICommand RemoveFolderCommand { get; }

        ICommand WindowLoadedCommand { get; }
    }
}
