/*
 * Contract for creating an AddFilesViewModel for a given project, with a Win32 window passed in as
 * owner.
 */
using Garletor.Platform.UI.Dialogs;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand
{
    public interface IAddFilesViewModelBuilder
    {
        AddFilesViewModel GetAddFilesViewModel(IProject project, IDisposableWin32Window owner);
    }
}
