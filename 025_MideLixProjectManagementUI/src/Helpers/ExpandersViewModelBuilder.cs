/*
 * Composes the full set of expander view models shown for one project. Build delegates general
 * details, the two statistics panels and task history to injected builders, and creates the folder
 * structure and Gantt chart view models directly. Everything is then passed, together with the
 * project and the manager command service, into one ExpandersViewModel. Each call produces a fresh
 * set, and nothing is cached between projects.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.ViewModel;
using MideLix.ProjectManagement.UI.ViewModel.ManagerFolderStructure;

namespace MideLix.ProjectManagement.UI.Helpers
{

    public class ExpandersViewModelBuilder : IExpandersViewModelBuilder
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IManagerCommandsService _managerCommandsService;
        private readonly IGeneralDetailsExpanderViewModelBuilder _generalDetailsExpanderViewModelBuilder;
        private readonly IStatisticsViewModelBuilder _statisticsViewModelBuilder;
        /// <summary>
        /// Written with the Interfaces.Helpers.Builders qualifier because the builder interface
        /// lives in that sub-namespace, which the using directives do not import.
        /// </summary>
        private readonly Interfaces.Helpers.Builders.ITaskHistoryViewModelBuilder _taskHistoryViewModelBuilder;

        public ExpandersViewModelBuilder(IEventAggregator eventAggregator, IManagerCommandsService managerCommandsService, IGeneralDetailsExpanderViewModelBuilder generalDetailsExpanderViewModelBuilder, IStatisticsViewModelBuilder statisticsViewModelBuilder,  Interfaces.Helpers.Builders.ITaskHistoryViewModelBuilder taskHistoryViewModelBuilder)
        {
            _eventAggregator = eventAggregator;
            _managerCommandsService = managerCommandsService;
            _generalDetailsExpanderViewModelBuilder = generalDetailsExpanderViewModelBuilder;
            _statisticsViewModelBuilder = statisticsViewModelBuilder;
            _taskHistoryViewModelBuilder = taskHistoryViewModelBuilder;
        }

        public IExpandersViewModel Build(IProject project)
        {

            // No result here feeds a later call; each builder takes only the project.
            IGeneralDetailsExpanderViewModel generalDetailsExpanderViewModel = _generalDetailsExpanderViewModelBuilder.Build(project);
            IConfirmationStatisticsViewModel confirmationStatistics = _statisticsViewModelBuilder.BuildConfirmationStatistics(project);
            IAnalysisStatisticsViewModel analysisStatistics = _statisticsViewModelBuilder.BuildAnalysisStatistics(project);
            // The folder structure view model takes no arguments, so it is built the same way for
            // every project. The Gantt chart receives only the event aggregator, not the project.
            ManagerFolderStructureViewModel managerFolderStructureViewModel = new ManagerFolderStructureViewModel();
            ProjectGanttChartViewModel projectGanttChart = new ProjectGanttChartViewModel(_eventAggregator);
            IGeneralTaskHistoryViewModel generalTaskHistoryViewModel = _taskHistoryViewModelBuilder.BuildGeneralTaskHistoryViewModel(project);
            return new ExpandersViewModel(project, _managerCommandsService, generalDetailsExpanderViewModel, confirmationStatistics, analysisStatistics, managerFolderStructureViewModel, projectGanttChart, generalTaskHistoryViewModel);
        }
    }
}
