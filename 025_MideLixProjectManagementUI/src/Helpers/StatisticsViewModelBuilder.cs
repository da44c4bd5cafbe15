/*
 * Builds the confirmation and analysis statistics view models for a project. The constructor
 * unpacks the three parts of the statistics model provider into fields once, so later builds use
 * the parts the provider exposed at construction time rather than reading it again. Both view
 * models share the same pie chart helper, event aggregator and manager command service, and differ
 * only in which statistic models provider they receive.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.ViewModel.Statistics;


namespace MideLix.ProjectManagement.UI.Helpers
{
    public class StatisticsViewModelBuilder : IStatisticsViewModelBuilder
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IManagerCommandsService _managerCommandsService;
        private readonly IConfirmationStatisticModelsProvider _confirmationStatisticModelsProvider;
        private readonly IAnalysisStatisticModelsProvider _analysisStatisticModelsProvider;
        private readonly IPieChartHelper _pieChartHelper;

        /// <summary>
        /// Only the provider's three parts are kept; the provider object itself is not stored.
        /// </summary>
        public StatisticsViewModelBuilder(IEventAggregator eventAggregator, IManagerCommandsService managerCommandsService, IStatisticsModelProvider statisticsModelProvider)
        {
            _eventAggregator = eventAggregator;
            _managerCommandsService = managerCommandsService;
            _confirmationStatisticModelsProvider = statisticsModelProvider.ConfirmationStatistics;
            _analysisStatisticModelsProvider = statisticsModelProvider.AnalysisStatistics;
            _pieChartHelper = statisticsModelProvider.PieChartHelper;
        }

        /// <summary>
        /// A new view model is created on each call; neither build method caches its result.
        /// </summary>
        public IAnalysisStatisticsViewModel BuildAnalysisStatistics(IProject project)
        {
            return new AnalysisStatisticsViewModel(project, _managerCommandsService, _eventAggregator, _analysisStatisticModelsProvider, _pieChartHelper);
        }

        public IConfirmationStatisticsViewModel BuildConfirmationStatistics(IProject project)
        {
            return new ConfirmationStatisticsViewModel(project, _managerCommandsService, _eventAggregator, _confirmationStatisticModelsProvider, _pieChartHelper);
        }
    }
}
