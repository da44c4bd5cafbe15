/*
 * Makes the view model of a given project's details tab.
 */
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IProjectDetailViewModelBuilder
    {
        IProjectDetailViewModel GetProjectDetailViewModel(IProject project);
    }
}
