/*
 * Declares the telemetry calls the rest of the program makes: views, exceptions in three forms,
 * free-form events, a license tag and three AI prompt events. TelemetryService sends them through
 * an Application Insights client, while InactiveTelemetryService discards them.
 */
using System;
using System.Collections.Generic;
using Garletor.LanguagePlatform.Core.EditDistance;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Drarovex.Telemetry.Interfaces
{
    public interface ITelemetryService
    {
        void FlushData();

        void TrackView(string viewName);

        void TrackException(Exception ex);

        void TrackException(Exception ex, IDictionary<string, string> properties, IDictionary<string, double> metrics);

        void TrackDisplayedException(Exception exception);

        void TrackUnhandledException(UnhandledExceptionEventArgs e);

        void TrackEvent(ITrackingEvent trackingEvent);

        /// <summary>
        /// Sets one property that TelemetryService attaches to every later item sent from the same
        /// client.
        /// </summary>
        void AddLicenseName(string licenseName);
        void TrackAIPromptUsed(string sourceLanguage, string targetLanguage, string promptName, string promptModel, bool includeExplanation, int resultCount);

        void TrackAIPromptResultUsed(string sourceLanguage, string targetLanguage, string promptName, string promptModel, bool includeExplanation, WordCounts sourceWordCount, WordCounts targetWordCount);
        void TrackAIPromptResultAdapted(string sourceLanguage, string targetLanguage, string promptModel, EditDistance editDistance, WordCounts sourceWordCount, WordCounts targetWordCount);
    }
}
