/*
 * Implements the telemetry service interface with empty bodies, so every tracking, flushing and
 * license call is discarded. TelemetryHelper hands it out when telemetry is off, which lets
 * callers invoke any member without first checking whether the user joined the program.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using OpenAI.Provider.API.Interfaces;
using OpenAI.Provider.Telemetry.Interfaces;

using Garletor.LanguagePlatform.Core.EditDistance;
using Garletor.LanguagePlatform.TranslationMemory;

namespace OpenAI.Provider.Telemetry
{
    internal class InactiveTelemetryService: ITelemetryService
    {
        /// <summary>
        /// The license name is dropped rather than stored, so it never reaches any later call.
        /// </summary>
        public void AddLicenseName(string licenseName) { }

        public void TrackAIPromptUsed(ITranslationContext context, int resultCount) { }

        public void TrackAIPromptResultUsed(string sourceLanguage, string targetLanguage,
                string promptName, string promptModel, bool includeExplanation,
                WordCounts sourceWordCount, WordCounts targetWordCount) { }

        public void TrackAIPromptResultAdapted(string sourceLanguage, string targetLanguage,
                string promptModel, EditDistance editDistance, 
                WordCounts sourceWordCount, WordCounts targetWordCount) { }

        /// <summary>
        /// Nothing is ever buffered here, so flushing has nothing to send.
        /// </summary>
        public void FlushData() { }

        public void TrackEvent(ITrackingEvent trackingEvent) { }

        public void TrackException(Exception ex) { }

        public void TrackException(Exception ex, IDictionary<string, string> properties, IDictionary<string, double> metrics) { }

        public void TrackDisplayedException(Exception exception) { }

        public void TrackUnhandledException(UnhandledExceptionEventArgs e) { }
        
        public void TrackView(string viewName) { }
    }
}
