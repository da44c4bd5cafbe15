/*
 * Contract for building an AddFilesWindowViewModel for a project, given the AddFilesWindow
 * instance it belongs to.
 */
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.View;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand
{
    public interface IAddFilesWindowViewModelBuilder
    {
        AddFilesWindowViewModel GetAddFilesViewModel(IProject project, AddFilesWindow window);
    }
}
