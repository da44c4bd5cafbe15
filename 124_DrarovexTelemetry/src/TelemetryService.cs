/*
 * Sends telemetry through one Application Insights TelemetryClient whose context was prepared by
 * TelemetryHelper. Exceptions are tracked in three ways that differ only in the properties and
 * metrics they add. Each of the three AI prompt methods builds a TrackingEvent with fixed property
 * and metric names and sends it through TrackEvent, so all custom events reach the client by the
 * same call.
 */
using System;
using System.Collections.Generic;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Drarovex.Telemetry.Interfaces;
using Drarovex.Telemetry.Models;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.Core.EditDistance;

namespace Drarovex.Telemetry
{
    public class TelemetryService:ITelemetryService
    {
        private const string License = "License";
        private readonly TelemetryClient _client;

        public TelemetryService(TelemetryClient client)
        {
            _client = client;
        }

        /// <summary>
        /// Keeps a single License global property: the first call adds it and later calls overwrite
        /// it, so every item carries the most recent name.
        /// </summary>
        public void AddLicenseName(string licenseName)
        {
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
            // Asks the client to send what it has buffered.
            _client.Flush();
        }

        public void TrackEvent(ITrackingEvent trackingEvent)
        {
            _client.TrackEvent(trackingEvent.EventName, trackingEvent.Properties, trackingEvent.Metrics);
        }

        public void TrackException(Exception ex)
        {
            var exceptionTelemetry = new ExceptionTelemetry(ex);
            // A metric of 1 marks handled exceptions, so they can be counted apart from the
            // unhandled ones below.
            exceptionTelemetry.Metrics.Add("Handled exception", 1);
            _client.TrackException(exceptionTelemetry);
        }
        /// <summary>
        /// Unlike the one-argument overload, this one adds no Handled exception metric.
        /// </summary>
        public void TrackException(Exception ex, IDictionary<string, string> properties, IDictionary<string, double> metrics)
        {
            _client.TrackException(ex, properties, metrics);
        }

        public void TrackUnhandledException(UnhandledExceptionEventArgs e)
        {
            ExceptionTelemetry exceptionTelemetry;

            // The argument's exception is typed as object. A non-Exception value is therefore
            // recorded as text under Unknown exception, or as an empty string when null, with its
            // own counting metric.
            if (e.ExceptionObject is Exception exception)
            {
                exceptionTelemetry = new ExceptionTelemetry(exception);
                exceptionTelemetry.Metrics.Add("Unhandled exception", 1);
            }
            else
            {
                exceptionTelemetry = new ExceptionTelemetry();
                exceptionTelemetry.Properties.Add("Unknown exception", e.ExceptionObject != null ? e.ExceptionObject.ToString() : string.Empty);
                exceptionTelemetry.Metrics.Add("Unknown unhandled exception", 1);
            }

            _client.TrackException(exceptionTelemetry);
        }

        public void TrackDisplayedException(Exception exception)
        {
            var properties = new Dictionary<string, string> { ["DisplayedToUser"] = "true" };
            // Goes through the three-argument overload with null metrics, so only the
            // DisplayedToUser flag is added.
            TrackException(exception, properties, null);
        }

        public void TrackView(string viewName)
        {
            _client?.TrackPageView(viewName);
        }

        public void TrackAIPromptUsed(string sourceLanguage, string targetLanguage, string promptName, string promptModel, bool includeExplanation, int resultCount)
        {
            // Each event name is a fixed string that identifies the event type among all tracked
            // events.
            var eventModel = new TrackingEvent("AI prompt used");
            eventModel.Properties.Add("Document Source Language", sourceLanguage);
            eventModel.Properties.Add("Document Target Language", targetLanguage);
            eventModel.Properties.Add("Prompt Name", promptName);
            // The flag is sent as the text True or False under the IncludeNote key.
            eventModel.Properties.Add("Prompt IncludeNote", includeExplanation.ToString());
            eventModel.Properties.Add("Prompt Model", promptModel);
            // Metrics are doubles, so the integer count converts implicitly. Each key is added
            // once per event, so Add never meets a duplicate.
            eventModel.Metrics.Add("Prompt Result Count", resultCount);
            this.TrackEvent(eventModel);
        }

        public void TrackAIPromptResultUsed(string sourceLanguage, string targetLanguage, string promptName, string promptModel, bool includeExplanation, WordCounts sourceWordCount, WordCounts targetWordCount)
        {
            var eventModel = new TrackingEvent("AI prompt result used");
            eventModel.Properties.Add("Document Source Language", sourceLanguage);
            eventModel.Properties.Add("Document Target Language", targetLanguage);
            eventModel.Properties.Add("Prompt Name", promptName);
            eventModel.Properties.Add("Prompt IncludeNote", includeExplanation.ToString());
            eventModel.Properties.Add("Prompt Model", promptModel);
            // Each WordCounts field becomes its own metric, with source and target kept apart by
            // the key prefix.
            eventModel.Metrics.Add("Segment Source Characters", sourceWordCount.Characters);
            eventModel.Metrics.Add("Segment Source Words", sourceWordCount.Words);
            eventModel.Metrics.Add("Segment Source Tags", sourceWordCount.Tags);
            eventModel.Metrics.Add("Segment Source Placeables", sourceWordCount.Placeables);
            eventModel.Metrics.Add("Segment Target Characters", targetWordCount.Characters);
            eventModel.Metrics.Add("Segment Target Words", targetWordCount.Words);
            eventModel.Metrics.Add("Segment Target Tags", targetWordCount.Tags);
            eventModel.Metrics.Add("Segment Target Placeables", targetWordCount.Placeables);
            this.TrackEvent(eventModel);
        }

        /// <summary>
        /// Unlike TrackAIPromptResultUsed, this event carries no prompt name or explanation flag,
        /// but adds the two edit distance metrics.
        /// </summary>
        public void TrackAIPromptResultAdapted(string sourceLanguage, string targetLanguage, string promptModel, EditDistance editDistance, WordCounts sourceWordCount, WordCounts targetWordCount)
        {
            var eventModel = new TrackingEvent("AI prompt result adapted");
            eventModel.Properties.Add("Document Source Language", sourceLanguage);
            eventModel.Properties.Add("Document Target Language", targetLanguage);
            eventModel.Properties.Add("Prompt Model", promptModel);

            // Distance and score are rounded to two decimals before sending, so 0.456 is reported
            // as 0.46.
            var distance = Math.Round(editDistance.Distance, 2);
            var score = Math.Round(editDistance.Score, 2);
            eventModel.Metrics.Add("Edit Distance", distance);
            eventModel.Metrics.Add("Edit Distance Score", score);
            eventModel.Metrics.Add("Segment Source Characters", sourceWordCount.Characters);
            eventModel.Metrics.Add("Segment Source Words", sourceWordCount.Words);
            eventModel.Metrics.Add("Segment Source Tags", sourceWordCount.Tags);
            eventModel.Metrics.Add("Segment Source Placeables", sourceWordCount.Placeables);
            eventModel.Metrics.Add("Segment Target Characters", targetWordCount.Characters);
            eventModel.Metrics.Add("Segment Target Words", targetWordCount.Words);
            eventModel.Metrics.Add("Segment Target Tags", targetWordCount.Tags);
            eventModel.Metrics.Add("Segment Target Placeables", targetWordCount.Placeables);
            this.TrackEvent(eventModel);
        }
    }
}
