/*
 * Creates a new project card view model on each call. Every card gets the same command,
 * detail-builder, event and notification services this builder received. It also gets one icon
 * factory that the builder creates itself over the real file system. Nothing is cached, so two
 * calls for one project give two separate view models.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Helpers
{
    using Interfaces;
    using Interfaces.Helpers;
    using ViewModel;

    public class ProjectCardViewModelBuilder : IProjectCardViewModelBuilder
    {
        private readonly IManagerCommandsService _managerCommandsService;
        private readonly IProjectDetailViewModelBuilder _projectDetailViewModelProvider;
        private readonly IProjectIconFactory _projectIconSelector;

        private readonly IEventAggregator _eventAggregator;
        private readonly INotificationsService _notificationsService;

        public ProjectCardViewModelBuilder(
            IManagerCommandsService managerCommandsService,
            IProjectDetailViewModelBuilder projectDetailViewModelProvider,
            IEventAggregator eventAggregator,
            INotificationsService notificationsService)
        {
            _managerCommandsService = managerCommandsService;
            _projectDetailViewModelProvider = projectDetailViewModelProvider;
            // The icon factory is not injected but created once here over a FileWrapper, so every
            // card built by this instance shares it. It cannot be replaced through the
            // constructor.
            _projectIconSelector = new ProjectIconFactory(new FileWrapper());
            _eventAggregator = eventAggregator;
            _notificationsService = notificationsService;
        }

        public IProjectCardViewModel GetProjectCardViewModel(IProject project)
        {
            return new ProjectCardViewModel(
                project,
                _managerCommandsService,
                _projectDetailViewModelProvider,
                _projectIconSelector,
                _eventAggregator,
                _notificationsService);
        }
    }
}
