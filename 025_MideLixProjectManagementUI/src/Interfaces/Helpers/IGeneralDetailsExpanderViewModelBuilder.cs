/*
 * Contract that builds the general details expander view model for a project.
 */
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IGeneralDetailsExpanderViewModelBuilder
    {
        IGeneralDetailsExpanderViewModel Build(IProject project);
    }
}
