/*
 * Turns AI assistant activity into telemetry events. Each Track method builds a named
 * TrackingEvent, copies the shared AITelemetryData fields into its string properties, adds numeric
 * metrics, and hands the event to the injected ITelemetryService. Exceptions skip event building
 * and go straight to the service.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Platform.Interfaces.Telemetry;
using System;

namespace Garletor.TranslationStudio.Editor.AIAssistant.Telemetry
{
	public class AIAssistantTelemetry : IAIAssistantTelemetry
	{
		private readonly ITelemetryService _telemetryService;

		public AIAssistantTelemetry(ITelemetryService telemetryService)
		{
			_telemetryService = telemetryService;
		}

		/// <summary>
		/// Sends one search event per call. resultCount is the only metric, so a search that found
		/// nothing is still reported with a count of 0. A null data throws NullReferenceException
		/// before anything is sent.
		/// </summary>
		public void TrackAISearchInfo(AITelemetryData data, int resultCount)
		{
			var trackingEvent = new TrackingEvent("AI Assistant Search Info");

			trackingEvent.Properties.Add("Document Source Language", data.SourceLanguage);
			trackingEvent.Properties.Add("Document Target Language", data.TargetLanguage);
			trackingEvent.Properties.Add("SelectedPrompt Name", data.PromptName);
			trackingEvent.Properties.Add("Connection Name", data.ConnectionName);
			trackingEvent.Metrics.Add("SelectedPrompt Result Count", resultCount);

			_telemetryService.TrackEvent(trackingEvent);
		}

		public void TrackAISearchResultUsed(AITelemetryData data, WordCounts sourceWordCount, WordCounts targetWordCount)
		{
			var trackingEvent = new TrackingEvent("AI Assistant Search Result Used");

			trackingEvent.Properties.Add("Document Source Language", data.SourceLanguage);
			trackingEvent.Properties.Add("Document Target Language", data.TargetLanguage);
			trackingEvent.Properties.Add("SelectedPrompt Name", data.PromptName);
			trackingEvent.Properties.Add("Connection Name", data.ConnectionName);
			// Carries the same four properties as the search event, plus eight metrics:
			// characters, words, tags and placeables for the source segment, then the same four
			// for the applied target segment.
			trackingEvent.Metrics.Add("Segment Source Characters", sourceWordCount.Characters);
			trackingEvent.Metrics.Add("Segment Source Words", sourceWordCount.Words);
			trackingEvent.Metrics.Add("Segment Source Tags", sourceWordCount.Tags);
			trackingEvent.Metrics.Add("Segment Source Placeables", sourceWordCount.Placeables);
			trackingEvent.Metrics.Add("Segment Target Characters", targetWordCount.Characters);
			trackingEvent.Metrics.Add("Segment Target Words", targetWordCount.Words);
			trackingEvent.Metrics.Add("Segment Target Tags", targetWordCount.Tags);
			trackingEvent.Metrics.Add("Segment Target Placeables", targetWordCount.Placeables);

			_telemetryService.TrackEvent(trackingEvent);
		}

		public void TrackException(Exception ex)
		{
			_telemetryService.TrackException(ex);
		}
	}
}
