using System.Drawing;
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.View.ExplorerBar;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.View
{
    /// <summary>
    /// The project manager view, shown while the user has it on (the enable manager view action): its part, the
    /// projects list beside the details of the projects opened (<see cref="ProjectsManagerViewPart"/>), comes from the
    /// program's view part registry; its explorer bar filters the projects list and takes the user's feedback on it. Its state saved, the part's docking
    /// layout goes to the user's settings.
    /// </summary>
    public class ManagerView : AbstractDockingView
    {
        public const string ManagerViewId = "ManagerView";

        private readonly IUserSettingsService _userSettingsService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IManagerViewTelemetryService _telemetryService;

        public ManagerView(ILoggerFactory loggerFactory, IStudioWindow studioWindow, IEventAggregator eventAggregator, IUserSettingsService userSettingsService,
            IManagerViewTelemetryService telemetryService)
            : base(loggerFactory, studioWindow, eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _userSettingsService = userSettingsService;
            _telemetryService = telemetryService;
        }

        public override string Id => ManagerViewId;

        public override string Name => PluginResources.Manager_Name;

        public override string Description => PluginResources.Manager_Description;

        public override Icon Icon => PluginResources.cabinet;

        public override bool Available => _userSettingsService.IsManagerViewEnabled;

        public override string InsertBefore => "ProjectsView";

        /// <summary>
        /// The explorer bar filters the projects list (by due and creation dates) and takes the user's feedback on the view.
        /// </summary>
        public override IInternalUIControl GetExplorerBarControl()
        {
            var explorerBar = new ManagerViewExplorerBarView { DataContext = new ManagerFeedbackViewModel(_telemetryService) };
            explorerBar.ProjectFilters.DataContext = new ViewModel.ExplorerBar.ProjectsFiltersViewModel(_eventAggregator);
            return explorerBar;
        }

        public override void SaveState(ISettingsGroup settings)
        {
            base.SaveState(settings);
            _eventAggregator.Publish(new SaveManagerViewStateEvent());
        }
    }
}
