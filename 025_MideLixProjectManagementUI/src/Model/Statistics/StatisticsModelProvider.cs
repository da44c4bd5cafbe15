/*
 * Groups the analysis statistics provider, the confirmation statistics provider and the pie chart
 * helper into one object, so consumers can take a single dependency. Each part is set once in the
 * constructor and exposed through a read-only property. Nothing is checked, so a null argument is
 * later returned as null.
 */
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.Model.Statistics
{
    internal class StatisticsModelProvider : IStatisticsModelProvider
    {
        private readonly IAnalysisStatisticModelsProvider _analysisStatistics;
        private readonly IConfirmationStatisticModelsProvider _confirmationStatistics;
        private readonly IPieChartHelper _pieChartHelper;

        public StatisticsModelProvider(IAnalysisStatisticModelsProvider analysisStatistics,
            IConfirmationStatisticModelsProvider confirmationStatistics, IPieChartHelper pieChartHelper)
        {
            _analysisStatistics = analysisStatistics;
            _confirmationStatistics = confirmationStatistics;
            _pieChartHelper = pieChartHelper;
        }

        public IAnalysisStatisticModelsProvider AnalysisStatistics => _analysisStatistics;
        public IConfirmationStatisticModelsProvider
            ConfirmationStatistics => _confirmationStatistics;
        public IPieChartHelper PieChartHelper => _pieChartHelper;
    }
}
