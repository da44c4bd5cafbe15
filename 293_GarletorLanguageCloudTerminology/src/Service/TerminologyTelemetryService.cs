/*
 * Builds telemetry events that describe one terminology search, carrying the user, the source and
 * target language names, the search type and the result count, and passes them to an injected
 * telemetry service. Of the two public overloads, one records only these search facts and the
 * other also records the server call count and the elapsed time. The longer builder calls the
 * shorter one and then adds two properties, so both kinds of event share the same base keys.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Model;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.LanguageCloud.TerminologyProvider.Service
{
    public class TerminologyTelemetryService : ITerminologyTelemetryService
    {
        /// <summary>
        /// This injected service is the only state the class holds, and every event it builds is
        /// sent through it.
        /// </summary>
        private readonly ITelemetryService _telemetryService;

        public TerminologyTelemetryService(ITelemetryService telemetryService)
        {
            _telemetryService = telemetryService;
        }

        public void LogTelemetryEvent(string eventName,
            IProviderSettings providerSettings,
            ILanguage source,
            ILanguage destination,
            SearchType searchType,
            int resultNumber)
        {
            var trackingEvent = BuildTrackingEvent(eventName,
                providerSettings,
                source,
                destination,
                searchType,
                resultNumber);

            _telemetryService.TrackEvent(trackingEvent);
        }

        public void LogTelemetryEvent(string eventName,
            IProviderSettings providerSettings,
            ILanguage source,
            ILanguage destination,
            SearchType searchType,
            int resultNumber, 
            int callCount,
            long milliseconds)
        {
            var trackingEvent = BuildTrackingEvent(eventName,
                providerSettings,
                source,
                destination,
                searchType,
                resultNumber,
                callCount,
                milliseconds);

            _telemetryService.TrackEvent(trackingEvent);
        }

        /// <summary>
        /// Builds on the base builder, so timed events carry the same five keys plus two more; for
        /// example, callCount 3 and milliseconds 1250 add "ServerCallCount"="3" and
        /// "ElapsedTime"="1250".
        /// </summary>
        private static TrackingEvent BuildTrackingEvent(string eventName, 
            IProviderSettings providerSettings,
            ILanguage source,
            ILanguage destination,
            SearchType searchType,
            int resultNumber,
            int callCount,
            long milliseconds)
        {
            var trackingEvent = BuildTrackingEvent(eventName,
                providerSettings,
                source,
                destination,
                searchType,
                resultNumber);

            trackingEvent.Properties.Add("ElapsedTime", milliseconds.ToString());
            trackingEvent.Properties.Add("ServerCallCount", callCount.ToString());

            return trackingEvent;
        }

        private static TrackingEvent BuildTrackingEvent(string eventName,
            IProviderSettings providerSettings,
            ILanguage source,
            ILanguage destination,
            SearchType searchType,
            int resultNumber)
        {
            // A new event is created on every call, so events never share property collections.
            var trackingEvent = new TrackingEvent(eventName);

            // Every value is stored as a string, and the enum is stored under its member name. A
            // null settings or language argument makes these member reads throw
            // NullReferenceException.
            trackingEvent.Properties.Add("User", providerSettings.User);
            trackingEvent.Properties.Add("Source", source.Name);
            trackingEvent.Properties.Add("Target", destination.Name);
            trackingEvent.Properties.Add("SearchType", searchType.ToString());
            trackingEvent.Properties.Add("NumberOfResults", resultNumber.ToString());

            return trackingEvent;
        }
    }
}
