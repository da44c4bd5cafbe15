/*
 * Contract grouping the analysis and confirmation statistic model providers together with a pie
 * chart helper.
 */
namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IStatisticsModelProvider
    {
        IAnalysisStatisticModelsProvider AnalysisStatistics { get; }
        IConfirmationStatisticModelsProvider ConfirmationStatistics { get; }
    
        IPieChartHelper PieChartHelper { get; }
    }
}
