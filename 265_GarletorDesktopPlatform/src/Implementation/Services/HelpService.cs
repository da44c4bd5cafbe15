using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.Telemetry;

namespace Garletor.Desktop.Platform.Implementation.Services
{
    /// <summary>
    /// Opens the online help of a topic in the browser, in the user interface language
    /// ("&lt;help address&gt;/&lt;language&gt;/&lt;topic&gt;", e.g. ".../de-DE/Options"), and
    /// records the topic asked for.
    /// </summary>
    internal class HelpService : AbstractService, IHelpService
    {
        public const string DefaultHelpAddress = "https://docs.garletor.com/studio";

        private readonly IResourceService _resourceService;
        private readonly ITelemetryService _telemetryService;
        private string _helpAddress = DefaultHelpAddress;

        public HelpService(IResourceService resourceService, ITelemetryService telemetryService)
        {
            _resourceService = resourceService;
            _telemetryService = telemetryService;
        }

        public bool UseCurrentBrowser { get; set; }

        /// <summary>
        /// Sets the address the help topics are under (the help map).
        /// </summary>
        public void SetMapLocation(string mapLocation)
        {
            _helpAddress = string.IsNullOrEmpty(mapLocation) ? DefaultHelpAddress : mapLocation.TrimEnd('/');
        }

        public void ShowContextHelp(string helpTopic)
        {
            var language = CultureInfo.CreateSpecificCulture(_resourceService.UILanguage.Name).Name;
            var address = string.Format(CultureInfo.InvariantCulture, "{0}/{1}/{2}", _helpAddress, language, helpTopic ?? string.Empty);
            try
            {
                Process.Start(new ProcessStartInfo(address) { UseShellExecute = true });
            }
            catch (Win32Exception)
            {
                // No browser is registered; the topic is still recorded.
            }

            var trackingEvent = new TrackingEvent("Help Topics");
            if (!string.IsNullOrEmpty(helpTopic))
            {
                trackingEvent.Properties["Topic"] = helpTopic;
            }

            _telemetryService.TrackEvent(trackingEvent);
        }
    }
}
