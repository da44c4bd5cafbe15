/*
 * Contract building the analysis statistics and confirmation statistics view models, each from one
 * project.
 */
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IStatisticsViewModelBuilder
    {
        IAnalysisStatisticsViewModel BuildAnalysisStatistics(IProject project);
        IConfirmationStatisticsViewModel BuildConfirmationStatistics(IProject project);
    }
}
