/*
 * Contract producing the general task history view model for one project.
 */
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.Builders
{
    public interface ITaskHistoryViewModelBuilder
    {
        IGeneralTaskHistoryViewModel BuildGeneralTaskHistoryViewModel(IProject project);
    }
}
