using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.View
{
    /// <summary>
    /// The manager view's part (<see cref="ProjectsManagerView"/>): the projects list of the view model beside the
    /// details of the projects opened. Its control made, the projects are listed and the manager's views are loaded
    /// (<see cref="ViewsLoadedEvent"/>: the manager's commands are made then).
    /// </summary>
    public class ProjectsManagerViewPart : AbstractViewPart
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationDispatcher _dispatcher;
        private readonly IUserSettingsService _userSettingsService;
        private readonly IProjectsManagerViewViewModel _viewModel;
        private IInternalUIControl _control;

        public ProjectsManagerViewPart(IEventAggregator eventAggregator, IApplicationDispatcher dispatcher,
            IUserSettingsService userSettingsService, IProjectsManagerViewViewModel viewModel)
        {
            _eventAggregator = eventAggregator;
            _dispatcher = dispatcher;
            _userSettingsService = userSettingsService;
            _viewModel = viewModel;
        }

        public override IInternalUIControl GetControl()
        {
            if (_control == null)
            {
                _control = new ProjectsManagerView(_eventAggregator, _dispatcher, _userSettingsService.UserSettings) { DataContext = _viewModel };
                _viewModel.LoadProjects();
                _eventAggregator.Publish(new ViewsLoadedEvent());
            }
            return _control;
        }

        public override void Dispose()
        {
            _control?.Dispose();
            base.Dispose();
        }
    }
}
