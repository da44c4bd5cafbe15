/*
 * Records plugin install, uninstall and update actions as telemetry events. Each public method
 * picks a fixed event name and passes it to the private TrackEvent, which builds a TrackingEvent
 * with "id" and "name" properties. The second overload sends the event only when a telemetry
 * service exists and has started.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;

namespace Garletor.AppStoreIntegration.Helpers
{
    class AppStoreTracker
    {
        private const string InstalledEvent = "AppStore - PluginInstalled";
        private const string UninstalledEvent = "AppStore - PluginUninstalled";
        private const string UpdatedEvent = "AppStore - PluginUpdated";

        private readonly ITelemetryService _telemetryService;

        public AppStoreTracker(ITelemetryService telemetryService)
        {
            _telemetryService = telemetryService;
        }

        public void TrackPluginInstall(string id, string name)
        {
            TrackEvent(id, name, InstalledEvent);
        }

        public void TrackPluginUninstall(string id, string name)
        {
            TrackEvent(id, name, UninstalledEvent);
        }

        public void TrackPluginUpdate(string id, string name)
        {
            TrackEvent(id, name, UpdatedEvent);
        }

        private void TrackEvent(string id, string name, string eventName)
        {
            var trackingEvent = new TrackingEvent(eventName);
            trackingEvent.Properties.Add("id", id);
            trackingEvent.Properties.Add("name", name);
            TrackEvent(trackingEvent);
        }

        private void TrackEvent(TrackingEvent trackingEvent)
        {
            // A null service or one not yet started gives false, so the event is dropped silently
            // and no error is raised.
            var telemetryServiceAvailable = _telemetryService?.IsStarted == true;

            if (telemetryServiceAvailable)
            {
                _telemetryService.TrackEvent(trackingEvent);
            }
        }
    }
}
