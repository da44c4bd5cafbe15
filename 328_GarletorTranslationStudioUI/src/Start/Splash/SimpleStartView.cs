/*
 * Docking view that hosts the start page, registered under the id "SimpleStartView" and placed
 * before "ManagerView". On init it lets the injected command bar builder fill the home ribbon tab.
 * Its explorer bar control is created lazily on first request and reused afterwards. Refresh also
 * asks that explorer bar to repopulate its apps list.
 */
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.UI.Start.Help;
using System.Drawing;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    internal class SimpleStartView : AbstractDockingView
    {
        private StartExplorerBarControl _explorerBar;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IActionService _actionService;
        private readonly IWelcomeHomeCommandBarBuilder _welcomeHomeCommandBarBuilder;

        public override string Id => "SimpleStartView";
        public override string Name => Garletor.Desktop.Platform.StringResources.SimpleStartView_Name;
        public override string Description => string.Empty;
        public override Icon Icon => ImageResources.Start;
        public override string HelpTopic => "Welcome_View";
        public override string InsertBefore => "ManagerView";

        public SimpleStartView(ILoggerFactory loggerFactory, IActionService actionService, IStudioWindow studioWindow, IWelcomeHomeCommandBarBuilder welcomeHomeCommandBarBuilder , IEventAggregator eventAggregator)
            : base(loggerFactory, studioWindow, eventAggregator)
        {
            CenterMode = DockingViewCenterMode.NoTabs;
            _loggerFactory = loggerFactory;
            _actionService = actionService;
            _welcomeHomeCommandBarBuilder = welcomeHomeCommandBarBuilder;
        }

        protected override void OnInit(ISettingsGroup settings)
        {
            // Base initialization runs first. The home ribbon tab is then found by its path and
            // handed to the builder, which adds its groups to it.
            base.OnInit(settings);

            var homeRibbonTab = CommandBars.Ribbon.FindRibbonTabByPath(@"TranslationStudio.HomeRibbon");
            _welcomeHomeCommandBarBuilder.FillCommandBars(homeRibbonTab);
        }

        public override IInternalUIControl GetExplorerBarControl()
        {
            // Created once and kept, so every call returns the same control, built with the action
            // service and a logger typed for it.
            if (_explorerBar == null)
            {
                _explorerBar = new StartExplorerBarControl(_actionService, _loggerFactory.CreateLogger<StartExplorerBarControl>());
            }
            return _explorerBar;
        }

        public override void Refresh()
        {
            base.Refresh();
            // _explorerBar is set only in GetExplorerBarControl, so this line depends on that
            // method having run before Refresh.
            _explorerBar.PopulateOpenExchangeApps();
        }
    }
}
