/*
 * Telemetry for AI searches: the result count of each search, the source and target word counts
 * when a result is used, and exceptions.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Editor.AIAssistant.Telemetry
{
	public interface IAIAssistantTelemetry
	{
		void TrackAISearchInfo(AITelemetryData data, int resultCount);
		void TrackAISearchResultUsed(AITelemetryData data, WordCounts sourceWordCount, WordCounts targetWordCount);
		void TrackException(Exception ex);
	}
}
