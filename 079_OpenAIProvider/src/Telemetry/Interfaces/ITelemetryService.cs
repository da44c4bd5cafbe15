using System;
using System.Collections.Generic;
using Garletor.LanguagePlatform.Core.EditDistance;
using Garletor.LanguagePlatform.TranslationMemory;
using OpenAI.Provider.API.Interfaces;

namespace OpenAI.Provider.Telemetry.Interfaces
{
    /// <summary>
    /// Telemetry facade for the plugin, covering views, exceptions, events, license names and AI
    /// prompt usage.
    /// </summary>
    public interface ITelemetryService
	{
        /// <summary>
        /// Flushes all the data.
        /// In most cases calling this method is not necessary (as internal buffering is handled automatically).
        /// But for scenarios in which the application may be terminated (or while unit testing)
        /// it could make sense to always call Flush at once.
        /// </summary>
        void FlushData();

       
		/// <summary>
		/// Tracks the view.
		/// </summary>
		/// <param name="viewName">The name of the view.</param>
		void TrackView(string viewName);

		/// <summary>
		/// Tracks the exception.
		/// </summary>
		/// <param name="ex">The <see cref="Exception"/> instance.</param>
		void TrackException(Exception ex);

		/// <summary>
		/// Tracks the exception.
		/// </summary>
		/// <param name="ex">The <see cref="Exception"/> instance.</param>
		/// <param name="properties">An additional properties.</param>
		/// <param name="metrics">An additional metrics.</param>
		void TrackException(Exception ex, IDictionary<string, string> properties, IDictionary<string, double> metrics);

		/// <summary>
		/// Tracks the exception.
		/// </summary>
		/// <param name="exception">The exception to report.</param>
		/// <remarks>This method designed for exceptions that occured in plugins and processed by MideLix.</remarks>
		void TrackDisplayedException(Exception exception);

		/// <summary>
		/// Tracks the exception.
		/// </summary>
		/// <param name="e">The exception to report.</param>
		/// <remarks>This method designed for unhandled exceptions.</remarks>
		void TrackUnhandledException(UnhandledExceptionEventArgs e);

		/// <summary>
		/// Tracks the event.
		/// </summary>
		/// <param name="trackingEvent">The event.</param>
		void TrackEvent(ITrackingEvent trackingEvent);
		
		/// <summary>
		/// Track license name if paid license is used
		/// </summary>
		/// <param name="licenseName">The license name</param>
		void AddLicenseName(string licenseName);

        /// <summary>
        /// Records that a prompt was run for a translation context, where resultCount is the number
        /// of suggestions it returned.
        /// </summary>
        void TrackAIPromptUsed(ITranslationContext context, int resultCount);

        /// <summary>
        /// Records that a prompt result was accepted, with both language codes, prompt name and
        /// model, whether an explanation was included, and source and target word counts.
        /// </summary>
        void TrackAIPromptResultUsed(string sourceLanguage, string targetLanguage, string promptName, string promptModel, bool includeExplanation, WordCounts sourceWordCount, WordCounts targetWordCount);
        /// <summary>
        /// Records that an accepted result was then edited; editDistance measures the change from
        /// the suggestion, and unlike the previous method no prompt name is passed.
        /// </summary>
        void TrackAIPromptResultAdapted(string sourceLanguage, string targetLanguage, string promptModel, EditDistance editDistance, WordCounts sourceWordCount, WordCounts targetWordCount);
    }
}
