/*
 * Builds a new project detail view model for each project, passing on the event aggregator,
 * command service, grid item factory strategy, dispatcher, reports builder and collection helper
 * it was given. The expanders view model is a single injected instance. Every detail view model
 * built here receives that same object and whatever state it holds.
 */
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.Helpers
{
    public class ProjectDetailViewModelBuilder : IProjectDetailViewModelBuilder
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IManagerCommandsService _managerCommandsService;
        private readonly IProjectDataGridItemFactoryStrategy _strategy;
        private readonly IApplicationDispatcher _dispatcher;
        private readonly IReportsViewModelBuilder _reportsViewModelBuilder;
        private readonly ICollectionHelper _collectionHelper;
        /// <summary>
        /// Held once and handed to every detail view model, unlike the detail view model itself,
        /// which is new on each call.
        /// </summary>
        private readonly IExpandersViewModel _expandersViewModel;

        public ProjectDetailViewModelBuilder(
            IEventAggregator eventAggregator,
            IManagerCommandsService managerCommandsService,
            IProjectDataGridItemFactoryStrategy strategy,
            IApplicationDispatcher dispatcher,
            IReportsViewModelBuilder reportsViewModelBuilder,
            ICollectionHelper collectionHelper,
            IExpandersViewModel expandersViewModel)
        {
            _eventAggregator = eventAggregator;
            _managerCommandsService = managerCommandsService;
            _strategy = strategy;
            _dispatcher = dispatcher;
            _reportsViewModelBuilder = reportsViewModelBuilder;
            _collectionHelper = collectionHelper;
            _expandersViewModel = expandersViewModel;
        }

        /// <summary>
        /// Each call returns a distinct instance; nothing is cached per project.
        /// </summary>
        public IProjectDetailViewModel GetProjectDetailViewModel(IProject project)
        {
            return new ProjectDetailViewModel(
                project,
                _expandersViewModel,
                _reportsViewModelBuilder,
                _eventAggregator,
                _managerCommandsService,
                _strategy,
                _dispatcher,
                _collectionHelper);
        }
    }
}
