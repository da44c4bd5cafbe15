/*
 * Sends manager view feedback to telemetry as one named event that carries the rating and the
 * free-text feedback as string properties. It also reports whether telemetry is switched on in
 * settings. TrackFeedback does not check that setting itself, so a caller that should drop
 * feedback while telemetry is off has to consult IsEnabled first.
 */
using Garletor.Desktop.Platform.Controls.Controls;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;

namespace MideLix.ProjectManagement.UI.Helpers
{
    public class ManagerViewTelemetryService : IManagerViewTelemetryService
    {
        private const string UserFeedbackPropertyName = "User Feedback";
        private const string RatingPropertyName = "Rating";
        private const string FeedbackEventName = "Manager View Feedback";

        private readonly ITelemetryService _telemetryService;
        private readonly ITelemetrySettings _telemetrySettings;

        public ManagerViewTelemetryService(ITelemetryService telemetryService, ITelemetrySettings telemetrySettings)
        {
            _telemetryService = telemetryService;
            _telemetrySettings = telemetrySettings;
        }
        
        /// <summary>
        /// Evaluated against the settings object on each access rather than cached at construction.
        /// </summary>
        public bool IsEnabled => _telemetrySettings.EnableTelemetrics;

        public void TrackFeedback(ManagerViewFeedback feedback)
        {
            var trackingEvent = new TrackingEvent(FeedbackEventName);
            // The rating is turned into text with ToString before it is stored, so the event holds
            // only string values.
            trackingEvent.Properties.Add(RatingPropertyName, feedback.Rating.ToString());
            trackingEvent.Properties.Add(UserFeedbackPropertyName, feedback.Feedback);
            _telemetryService.TrackEvent(trackingEvent);
        }
    }
}
