/*
 * Describes a view part that attaches to the "SimpleStartView" view and is hidden when that view
 * closes. It names WelcomeController as the part's type. The controller builds a WelcomeControl
 * once, on the first GetControl call. It passes in the two-letter ISO code of the current UI
 * language, the logger factory, the welcome proxy and the RSS feed wrapper. Dispose releases that
 * control before the base part.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    internal class WelcomeViewPartMetadata : IViewPartMetadata
    {
        public string Id => "SimpleStartView_WelcomeViewPart";

        /// <summary>
        /// Matches the Id of SimpleStartView.
        /// </summary>
        public string TargetViewId => "SimpleStartView";

        public string TargetViewName => Garletor.Desktop.Platform.StringResources.SimpleStartView_Name;

        public ViewPartMetadataFlags Flags => ViewPartMetadataFlags.HideOnViewClosing;

        public Type ViewPartType => typeof(WelcomeController);
        
        public string Title { get; set; } = Garletor.Desktop.Platform.StringResources.SimpleStartView_Name;

        public string Description { get; set; } = Garletor.Desktop.Platform.StringResources.SimpleStartView_Name;

        public Icon Icon { get; set; }

        /// <summary>
        /// A single layout entry asks for the part to be docked on the right, with an empty target
        /// configuration id.
        /// </summary>
        public IEnumerable<DockingViewPartLayoutInfo> Layouts { get; } = new List<DockingViewPartLayoutInfo>
                                                                       {
                                                                           new DockingViewPartLayoutInfo
                                                                           {
                                                                               PreferredLocation = DockedLocation.Right,
                                                                               TargetConfigurationId = string.Empty
                                                                           }
                                                                       };
    }

    internal class WelcomeController : AbstractViewPart
    {
        private readonly Platform.Interfaces.Services.IResourceService _resourceService;
        private readonly Microsoft.Extensions.Logging.ILoggerFactory _loggerFactory;
        private readonly IWelcomeProxy _welcomeProxy;
        private readonly Garletor.TranslationStudio.UI.Start.RSS.IRssFeedWrapper _rssFeedWrapper;

        private WelcomeControl _welcomeControl;

        public WelcomeController(Platform.Interfaces.Services.IResourceService resourceService, Microsoft.Extensions.Logging.ILoggerFactory loggerFactory,
                                 IWelcomeProxy welcomeProxy, Garletor.TranslationStudio.UI.Start.RSS.IRssFeedWrapper rssFeedWrapper)
        {
            _resourceService = resourceService;
            _loggerFactory = loggerFactory;
            _welcomeProxy = welcomeProxy;
            _rssFeedWrapper = rssFeedWrapper;
        }

        public override IInternalUIControl GetControl()
        {
            // The control is built lazily and cached, so the UI language is read only once. A
            // later language change does not rebuild it.
            if (_welcomeControl == null)
            {
                // For example, an English UI culture gives "en".
                var language = _resourceService.UILanguage.TwoLetterISOLanguageName;
                _welcomeControl = new WelcomeControl(language, _loggerFactory, _welcomeProxy, _rssFeedWrapper);
            }

            return _welcomeControl;
        }

        public override void Dispose()
        {
            // The null-conditional call covers a controller disposed before GetControl ever ran.
            _welcomeControl?.Dispose();
            base.Dispose();
        }
    }
}
