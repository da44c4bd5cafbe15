/*
 * Gathers translation lookup statistics for a project's batch task, one slot per translation
 * memory cascade entry. Each batch of segment search results is passed to AddBatchedSearchData,
 * which adds that batch's segments to the running total. For every cascade entry the search used,
 * it also adds the source word count and the fragment and match-repair word counts.
 * TelemetryHelper later reads SegmentsCount, ProjectGuid and TelemetryData to send the events.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Extensions.Logging;

using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Translation;

namespace Garletor.ProjectApi.AutomaticTasks
{
	internal class TmSearchTelemetryDataCollector
	{
		private TranslationMemorySettings TmSettings { get; }

		internal TmSearchTelemetryDataCollector (IProject project,
			TranslationMemorySettings tmSettings,
			IList<ITranslationProviderWinFormsUI> tmFormsUis,
			int tmCount)
		{
			ProjectGuid = project.Guid;
			TmSettings = tmSettings;
			TmFormsUis = tmFormsUis;
			// Slot i matches cascade entry i. With tmCount 3, if only entries 0 and 2 are ever
			// used, slot 1 stays null.
			TelemetryData = new SegmentSearchTelemetryData[tmCount];
			for (var i = 0; i < tmCount; i++)
			{
				TelemetryData[i] = null;
			}
		}

		internal int SegmentsCount { get; private set; }

		internal Guid ProjectGuid { get; set; }

		internal SegmentSearchTelemetryData[] TelemetryData { get; }

		private IList<ITranslationProviderWinFormsUI> TmFormsUis { get; }

		internal void AddBatchedSearchData (ITaskSegmentSearchDataList taskSearchData,
			ProjectCascade cascade,
			ILogger logger)
		{
			TranslationUnit[] translationUnits = taskSearchData.Select(segmentSearchData => segmentSearchData.TranslationUnit).ToArray();
			SegmentAndSubsegmentSearchResultsMerged[] searchResults = taskSearchData.Select(segmentSearchData => segmentSearchData.SearchResults).ToArray();

			// This total grows with each call, so it counts segments across all batches.
			SegmentsCount += translationUnits.Length;

			foreach (int i in cascade.CascadeEntryIndexesUsed)
			{
				// Indexes outside the array are skipped, because the array was sized from tmCount
				// rather than from the cascade.
				if (i < 0 || i >= TelemetryData.Length)
				{
					continue;
				}

				ProjectCascadeEntry entry = cascade.CascadeEntries[i];

				// A slot is created the first time its entry is used, and the provider id and name
				// are resolved only then.
				if (TelemetryData[i] == null)
				{
					Uri providerUri = entry.ProjectCascadeEntryData.TranslationProviderItem.Uri;

					(string tmId, string tmName) = TranslationTelemetryUtil.GetTranslationProviderIdAndName(providerUri, TmFormsUis, logger);

					TelemetryData[i] = new SegmentSearchTelemetryData(tmId, tmName, cascade.SourceLanguage.Name, cascade.TargetLanguage.Name);
				}

				UpdateWordCount(cascade, translationUnits, i);

				IncrementMatchesWordCount(searchResults, i);
			}
		}

		private void IncrementMatchesWordCount (SegmentAndSubsegmentSearchResultsMerged[] searchResults, int entryIndex)
		{
			var fragmentMatchWordCount = 0;
			var matchRepairWordCount = 0;
			foreach (SegmentAndSubsegmentSearchResultsMerged r in searchResults)
			{
				fragmentMatchWordCount += TranslationTelemetryUtil.GetFragmentWordCount(r, entryIndex, TmSettings);

				matchRepairWordCount += TranslationTelemetryUtil.GetMatchRepairWordCount(r, entryIndex);
			}

			// The counts are summed over every result in this batch and then added to the entry's
			// running totals.
			TelemetryData[entryIndex].IncrementMatchesWordCount(fragmentMatchWordCount, matchRepairWordCount);

		}

		private void UpdateWordCount (ProjectCascade cascade, TranslationUnit[] translationUnits, int entryIndex)
		{
			var wordCount = 0;
			foreach (TranslationUnit tu in translationUnits)
			{
				// Null translation units are skipped, so they add nothing to the word count.
				if (tu == null)
				{
					continue;
				}

				wordCount += TranslationTelemetryUtil.GetWordCount(tu.SourceSegment, cascade);
			}

			TelemetryData[entryIndex].IncrementWordCount(wordCount);
		}
	}
}
