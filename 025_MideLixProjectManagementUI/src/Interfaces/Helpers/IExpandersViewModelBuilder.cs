/*
 * Contract that builds an IExpandersViewModel from a single project.
 */
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IExpandersViewModelBuilder
    {
        IExpandersViewModel Build(IProject project);
    }
}
