/*
 * Sends the plugin's telemetry through an Application Insights TelemetryClient. Generic calls
 * forward straight to the client, while the AI prompt methods build a named TrackingEvent of
 * string properties and numeric metrics and pass it through TrackEvent. Exceptions are split into
 * handled, unhandled and user-displayed kinds by a marker metric or property, so they can be told
 * apart in the collected data. The license name is stored as a global context property and so
 * travels with every later item sent by the same client.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;

using OpenAI.Provider.API.Interfaces;
using OpenAI.Provider.Telemetry.Interfaces;
using OpenAI.Provider.Telemetry.Models;

using Garletor.LanguagePlatform.Core.EditDistance;
using Garletor.LanguagePlatform.TranslationMemory;

namespace OpenAI.Provider.Telemetry
{
    public class TelemetryService: ITelemetryService
    {
        #region Private members
        
        private const string License = "License";

        private const string DisplayedToUserPropertyName = "DisplayedToUser";

        private const string DisplayedToUserPropertyValue = "true";

        private readonly TelemetryClient _client;

        #endregion

        #region Constructors
        
        public TelemetryService(TelemetryClient client)
        {
            _client = client;
        }

        #endregion
        
        #region Public methods

        public void AddLicenseName(string licenseName)
        {
            // Updating in place when the key exists keeps a second call from throwing on a
            // duplicate Add; calling with one name and then another leaves only the second.
            if (_client.Context.GlobalProperties.ContainsKey(License))
            {
                _client.Context.GlobalProperties[License] = licenseName;
            }
            else
            {
                _client.Context.GlobalProperties.Add(License, licenseName);
            }
        }

        public void FlushData()
        {
            // Pushes queued items out now instead of waiting for the client's own send interval.
            _client.Flush();
        }
        
        public void TrackEvent(ITrackingEvent trackingEvent)
        {
            // Properties and metrics are taken straight from the event; a null dictionary is
            // passed on as is.
            _client.TrackEvent(trackingEvent.EventName, trackingEvent.Properties, trackingEvent.Metrics);
        }
        
        public void TrackException(Exception ex)
        {
            var exceptionTelemetry = new ExceptionTelemetry(ex);
            // The metric of 1 marks a caught exception, matching the unhandled markers in
            // TrackUnhandledException.
            exceptionTelemetry.Metrics.Add("Handled exception", 1);
            
            _client.TrackException(exceptionTelemetry);
        }
        
        public void TrackException(Exception ex, IDictionary<string, string> properties, IDictionary<string, double> metrics)
        {
            _client.TrackException(ex, properties, metrics);
        }
        
        public void TrackUnhandledException(UnhandledExceptionEventArgs e)
        {
            ExceptionTelemetry exceptionTelemetry;

            // ExceptionObject is typed as object and need not be an Exception; only when it is can
            // an ExceptionTelemetry be built from the exception itself.
            if (e.ExceptionObject is Exception exception)
            {
                exceptionTelemetry = new ExceptionTelemetry(exception);
                exceptionTelemetry.Metrics.Add("Unhandled exception", 1);
            }
            else
            {
                // For any other thrown object, its text (or an empty string when null) is kept as
                // a property, and a separate metric name records the unknown case.
                exceptionTelemetry = new ExceptionTelemetry();
                exceptionTelemetry.Properties.Add("Unknown exception", e.ExceptionObject != null ? e.ExceptionObject.ToString() : string.Empty);
                exceptionTelemetry.Metrics.Add("Unknown unhandled exception", 1);
            }

            _client.TrackException(exceptionTelemetry);
        }
        
        public void TrackDisplayedException(Exception exception)
        {
            // Marks the exception as one shown to the user; no metrics are sent, hence the null.
            var properties = new Dictionary<string, string>
            {
                [DisplayedToUserPropertyName] = DisplayedToUserPropertyValue
            };

            TrackException(exception, properties, null);
        }
        
        public void TrackView(string viewName)
        {
            // The null-conditional call skips the page view if no client was supplied.
            _client?.TrackPageView(viewName);
        }

        /// <summary>
        /// The property names match those in the two result events below, so all three AI events
        /// can be grouped by the same language, prompt and model keys.
        /// </summary>
        public void TrackAIPromptUsed(ITranslationContext context, int resultCount)
        {
            var trackingEvent = new TrackingEvent("AI prompt used");
            trackingEvent.Properties.Add("Document Source Language", context.SourceLanguage);
            trackingEvent.Properties.Add("Document Target Language", context.TargetLanguage);
            trackingEvent.Properties.Add("Prompt Name", context.PromptName);
            // Booleans are sent as their ToString text, "True" or "False".
            trackingEvent.Properties.Add("Prompt IncludeNote", context.IncludeComment.ToString());
            trackingEvent.Properties.Add("Prompt Model", context.PromptModel);
            
            trackingEvent.Metrics.Add("Prompt Result Count", resultCount);

            TrackEvent(trackingEvent);
        }
        
        public void TrackAIPromptResultUsed(string sourceLanguage, string targetLanguage,
                string promptName, string promptModel, bool includeExplanation, 
                WordCounts sourceWordCount, WordCounts targetWordCount)
        {
            var trackingEvent = new TrackingEvent("AI prompt result used");
            trackingEvent.Properties.Add("Document Source Language", sourceLanguage);
            trackingEvent.Properties.Add("Document Target Language", targetLanguage);
            trackingEvent.Properties.Add("Prompt Name", promptName);
            trackingEvent.Properties.Add("Prompt IncludeNote", includeExplanation.ToString());
            trackingEvent.Properties.Add("Prompt Model", promptModel);

            // Source and target counts are sent as eight separate metrics, one per count kind and
            // side.
            trackingEvent.Metrics.Add("Segment Source Characters", sourceWordCount.Characters);
            trackingEvent.Metrics.Add("Segment Source Words", sourceWordCount.Words);
            trackingEvent.Metrics.Add("Segment Source Tags", sourceWordCount.Tags);
            trackingEvent.Metrics.Add("Segment Source Placeables", sourceWordCount.Placeables);

            trackingEvent.Metrics.Add("Segment Target Characters", targetWordCount.Characters);
            trackingEvent.Metrics.Add("Segment Target Words", targetWordCount.Words);
            trackingEvent.Metrics.Add("Segment Target Tags", targetWordCount.Tags);
            trackingEvent.Metrics.Add("Segment Target Placeables", targetWordCount.Placeables);

            TrackEvent(trackingEvent);
        }

        public void TrackAIPromptResultAdapted(string sourceLanguage, string targetLanguage, 
                string promptModel, EditDistance editDistance, 
                WordCounts sourceWordCount, WordCounts targetWordCount)
        {
            // Unlike the used event, this one records no prompt name or explanation flag, only
            // languages, model, edit distance and counts.
            var trackingEvent = new TrackingEvent("AI prompt result adapted");
            trackingEvent.Properties.Add("Document Source Language", sourceLanguage);
            trackingEvent.Properties.Add("Document Target Language", targetLanguage);
            trackingEvent.Properties.Add("Prompt Model", promptModel);

            // Rounded to two decimals with Math.Round's default to-even rule, e.g. 0.8567 becomes
            // 0.86 and 0.125 becomes 0.12.
            double distance = Math.Round(editDistance.Distance, 2);
            double score = Math.Round(editDistance.Score, 2);

            trackingEvent.Metrics.Add("Edit Distance", distance);
            trackingEvent.Metrics.Add("Edit Distance Score", score);

            trackingEvent.Metrics.Add("Segment Source Characters", sourceWordCount.Characters);
            trackingEvent.Metrics.Add("Segment Source Words", sourceWordCount.Words);
            trackingEvent.Metrics.Add("Segment Source Tags", sourceWordCount.Tags);
            trackingEvent.Metrics.Add("Segment Source Placeables", sourceWordCount.Placeables);

            trackingEvent.Metrics.Add("Segment Target Characters", targetWordCount.Characters);
            trackingEvent.Metrics.Add("Segment Target Words", targetWordCount.Words);
            trackingEvent.Metrics.Add("Segment Target Tags", targetWordCount.Tags);
            trackingEvent.Metrics.Add("Segment Target Placeables", targetWordCount.Placeables);

            TrackEvent(trackingEvent);
        }

        #endregion
    }
}
