using System.Drawing;
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using MideLix.ProjectManagement.UI.Events;

namespace MideLix.ProjectManagement.UI.View
{
    /// <summary>
    /// The project manager view, shown while the user has it on (the enable manager view action): its part, the
    /// projects list beside the details of the projects opened (<see cref="ProjectsManagerViewPart"/>), comes from the
    /// program's view part registry. Its state saved, the part's docking layout goes to the user's settings.
    /// </summary>
    public class ManagerView : AbstractDockingView
    {
        public const string ManagerViewId = "ManagerView";

        private readonly IUserSettingsService _userSettingsService;
        private readonly IEventAggregator _eventAggregator;

        public ManagerView(ILoggerFactory loggerFactory, IStudioWindow studioWindow, IEventAggregator eventAggregator, IUserSettingsService userSettingsService)
            : base(loggerFactory, studioWindow, eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _userSettingsService = userSettingsService;
        }

        public override string Id => ManagerViewId;

        public override string Name => PluginResources.Manager_Name;

        public override string Description => PluginResources.Manager_Description;

        public override Icon Icon => PluginResources.cabinet;

        public override bool Available => _userSettingsService.IsManagerViewEnabled;

        public override string InsertBefore => "ProjectsView";

        public override void SaveState(ISettingsGroup settings)
        {
            base.SaveState(settings);
            _eventAggregator.Publish(new SaveManagerViewStateEvent());
        }
    }
}
