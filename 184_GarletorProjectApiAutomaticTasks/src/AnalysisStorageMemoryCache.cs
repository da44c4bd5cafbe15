/*
 * Keeps an in-memory store for analysis data, keyed by a hash of each source segment's identity
 * string, to detect repeated segments. The identity string is built from the tokenized segment,
 * with four flags that are true only when the matching TM penalty is positive. The first
 * translation unit stored for a hash keeps its entry, and later ones report a merge. Lookups
 * return exact identity hits only, and fuzzy search is not supported.
 */
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.ProjectApi.AutomaticTasks.Analysis;
using Garletor.ProjectApi.Helpers;
using Garletor.ProjectApi.Settings;
using System;
using System.Collections.Generic;
using Action = Garletor.LanguagePlatform.TranslationMemory.Action;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
	public class AnalysisStorageMemoryCache : IAnalysisDataStorage
	{
		private readonly LanguageTools languageTools;
		private readonly TranslationMemorySettings tmSettings;

		/// <summary>
		/// Maps identity hash to the data of the first unit seen with that source; entries are
		/// removed only by clearing.
		/// </summary>
		private readonly Dictionary<string, TranslationUnitData> translationUnitsCache;

		/// <summary>
		/// Categorises stored units; when null, SegmentType is left null.
		/// </summary>
		public SegmentCategoryRecognizerDelegate SegmentCategoryRecognizer { get; set; }


		public AnalysisStorageMemoryCache(LanguageTools languageTools, TranslationMemorySettings tmSettings)
		{
			this.languageTools = languageTools;
			this.translationUnitsCache = new Dictionary<string, TranslationUnitData>();

			this.tmSettings = tmSettings;
		}

		/// <summary>
		/// An existing hash yields Merge without changing the stored entry and without a TuId. A
		/// new hash is stored and yields Add, with a token built from file index and Guid.
		/// </summary>
		private ImportResult AddTranslationUnit(TranslationUnit tu, TranslationUnitData tud)
		{
			// Both branches below overwrite Action, so Unknown is never returned.
			var importResult = new ImportResult(Action.Unknown);

            var segIdString = ComputeIdentityString(tu.SourceSegment);
            var identityStringHash = LanguageToolsHelpers.ComputeIdentityStringHash(segIdString);

			if (translationUnitsCache.ContainsKey(identityStringHash))
			{
				importResult.Action = Action.Merge;
			}
			else if (!translationUnitsCache.ContainsKey(identityStringHash))
			{
				translationUnitsCache.Add(identityStringHash, tud);
				importResult.TuId = new PersistentObjectToken(tud.FileIndex, tud.Guid);
				importResult.Action = Action.Add;
			}

			return importResult;
		}

		/// <summary>
		/// Packs file index, count data and category into a new entry before the identity check.
		/// </summary>
		public ImportResult AddTranslationUnit(
            TranslationUnit tu, 
            int fileIndex, 
            ICountData countData,
			InternalMatchResult internalMatchResult,
			int scoringResult)
		{
			var tud = new TranslationUnitData();

            tud.FileIndex = fileIndex;
            tud.SegmentCountData = countData;
			tud.SegmentType = GetSegmentCategory(internalMatchResult, scoringResult);

            return AddTranslationUnit(tu, tud);
		}

		/// <summary>
		/// Builds a fresh object from the unit rather than reading the cache.
		/// </summary>
		public TranslationUnitData GetTranslationUnitData(TranslationUnit tu)
		{
			return new TranslationUnitData(tu);
		}

		/// <summary>
		/// Does nothing for null countData or an uncached hash. The first repetition stores the
		/// passed object itself, so later increments change that object.
		/// </summary>
		public void UpdateInternalRepetitionsCountData(TranslationUnit tu, ICountData countData)
        {
			if (countData != null)
			{
                var segIdString = ComputeIdentityString(tu.SourceSegment);
                var identityStringHash = LanguageToolsHelpers.ComputeIdentityStringHash(segIdString);

				if (translationUnitsCache.ContainsKey(identityStringHash) && translationUnitsCache[identityStringHash].InternalRepetitionsCountData != null)
				{
					translationUnitsCache[identityStringHash].InternalRepetitionsCountData.Increment(countData);
				}
				else if (translationUnitsCache.ContainsKey(identityStringHash))
				{
					translationUnitsCache[identityStringHash].InternalRepetitionsCountData = countData;
				}
			}
		}

		/// <summary>
		/// Moves an entry to an earlier file. For example, with cached FileIndex 3, a call with 1
		/// replaces count data and category, drops repetition counts, and returns true. Calls with
		/// 3 or 5 return false and change nothing.
		/// </summary>
		public bool CheckIfCrossFileRepetitionUpdate(
            TranslationUnit tu,
            int fileIndex,
            ICountData countData, 
			InternalMatchResult internalMatchResult,
			int scoringResult)
		{
            var segIdString = ComputeIdentityString(tu.SourceSegment);
            var identityStringHash = LanguageToolsHelpers.ComputeIdentityStringHash(segIdString);

			// This should never happen
			if (translationUnitsCache.ContainsKey(identityStringHash) && translationUnitsCache[identityStringHash].FileIndex > fileIndex)
			{
				translationUnitsCache[identityStringHash].FileIndex = fileIndex;
                translationUnitsCache[identityStringHash].SegmentCountData = countData;
				translationUnitsCache[identityStringHash].SegmentType = GetSegmentCategory(internalMatchResult, scoringResult);
				translationUnitsCache[identityStringHash].InternalRepetitionsCountData = null;

				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns at most one result, or an empty collection when the hash is not cached. The
		/// memory unit uses the segment as both source and target. It carries the cached entry's
		/// index, Guid and field values.
		/// </summary>
		public SearchResults SearchSegment(Segment segment)
		{
			SearchResults searchResults = new SearchResults();

			string segIdString = ComputeIdentityString(segment);

			string identityStringHash = LanguageToolsHelpers.ComputeIdentityStringHash(segIdString);

			if (translationUnitsCache.ContainsKey(identityStringHash))
			{
				var sr = new SearchResult((TranslationUnit)null);

				sr.MemoryTranslationUnit = new TranslationUnit(segment, segment);

				sr.MemoryTranslationUnit.ResourceId = 
					new PersistentObjectToken(translationUnitsCache[identityStringHash].FileIndex, translationUnitsCache[identityStringHash].Guid);

				sr.MemoryTranslationUnit.AddFieldValues(translationUnitsCache[identityStringHash]);

				searchResults.Add(sr);
			}
			

			return searchResults;
		}

		/// <summary>
		/// Only exact identity lookups are available here; this always throws.
		/// </summary>
		public SearchResults FuzzySearchSegment(Segment segment, int fileIndex)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Unlike Clear, this keeps the category recogniser.
		/// </summary>
		public void ResetRepetitionData()
		{
			translationUnitsCache.Clear();
		}

		/// <summary>
		/// Also drops the recogniser, so new entries get a null SegmentType until it is set again.
		/// </summary>
		public void Clear()
		{
			translationUnitsCache.Clear();
			this.SegmentCategoryRecognizer = null;
		}

		private SegmentCategoryType GetSegmentCategory(InternalMatchResult internalMatchResult, int scoringResult)
		{
			if (SegmentCategoryRecognizer != null)
			{
				return SegmentCategoryRecognizer(internalMatchResult, scoringResult);
			}
			return null;
		}

        /// <summary>
        /// For example, when MissingFormattingPenalty is 0, the first flag passed is false.
        /// </summary>
        private string ComputeIdentityString(Segment segment)
        {
			// Ensures that the segment is tokenized
            languageTools.EnsureTokenizedSegment(segment);

            return LanguageToolsHelpers.ComputeIdentityStringSegmentTokenized(
				segment,
                this.tmSettings.MissingFormattingPenalty > 0,
                this.tmSettings.DifferentFormattingPenalty > 0,
                this.tmSettings.AutoLocalizationPenalty > 0,
                this.tmSettings.TextReplacementPenalty > 0
            );
        }
    }
}
