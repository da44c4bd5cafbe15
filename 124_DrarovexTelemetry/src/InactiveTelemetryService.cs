/*
 * Implements the telemetry interface with bodies that do nothing, so callers can invoke every
 * tracking and flush method without checking whether telemetry is on. TelemetryHelper hands out an
 * instance when the settings are null, the program is not joined, or no connection string is
 * configured.
 */
using System;
using System.Collections.Generic;
using Drarovex.Telemetry.Interfaces;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.Core.EditDistance;

namespace Drarovex.Telemetry
{
    internal class InactiveTelemetryService : ITelemetryService
    {
        public void AddLicenseName(string licenseName)
        {
        }

        /// <summary>
        /// Every argument is ignored, including null strings, so no input makes these calls throw.
        /// </summary>
        public void TrackAIPromptUsed(string sourceLanguage, string targetLanguage, string promptName, string promptModel, bool includeExplanation, int resultCount)
        {
        }

        public void TrackAIPromptResultUsed(string sourceLanguage, string targetLanguage, string promptName, string promptModel, bool includeExplanation, WordCounts sourceWordCount, WordCounts targetWordCount)
        {
        }

        public void TrackAIPromptResultAdapted(string sourceLanguage, string targetLanguage, string promptModel, EditDistance editDistance, WordCounts sourceWordCount, WordCounts targetWordCount)
        {
        }

        /// <summary>
        /// Nothing is ever buffered, so flushing has no work to do.
        /// </summary>
        public void FlushData()
        {
        }

        public void TrackEvent(ITrackingEvent trackingEvent)
        {
        }

        public void TrackException(Exception ex)
        {
        }

        public void TrackException(Exception ex, IDictionary<string, string> properties, IDictionary<string, double> metrics)
        {
        }

        public void TrackDisplayedException(Exception exception)
        {
        }

        public void TrackUnhandledException(UnhandledExceptionEventArgs e)
        {
        }

        public void TrackView(string viewName)
        {
        }
    }
}
