/*
 * Makes the projects list card view model for a given project.
 */
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IProjectCardViewModelBuilder
    {
        IProjectCardViewModel GetProjectCardViewModel(IProject project);
    }
}
