/*
 * Reports hit list settings imports and exports to the telemetry service as named events, each
 * carrying the file extension under a "File Extension" property. Exceptions are passed straight
 * through to the service.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;

namespace Garletor.TranslationStudio.Editor.Terminology.HitListSettings
{
    public class HitListSettingsTelemetry : IHitListSettingsTelemetry
    {
        private readonly ITelemetryService _telemetryService;

        public HitListSettingsTelemetry(ITelemetryService telemetryService)
        {
            _telemetryService = telemetryService;
        }

        /// <summary>
        /// Receives the extension that was actually serialized, which can come from the selected
        /// filter rather than from the typed file name.
        /// </summary>
        public void TrackExport(string fileExtension)
        {
            var trackingEvent = new TrackingEvent("HitListSettings Export Info");
            trackingEvent.Properties.Add("File Extension", fileExtension);
            _telemetryService.TrackEvent(trackingEvent);
        }

        public void TrackImport(string fileExtension)
        {
            var trackingEvent = new TrackingEvent("HitListSettings Import Info");
            trackingEvent.Properties.Add("File Extension", fileExtension);
            _telemetryService.TrackEvent(trackingEvent);
        }

        public void TrackException(Exception ex)
        {
            _telemetryService.TrackException(ex);
        }
    }
}
