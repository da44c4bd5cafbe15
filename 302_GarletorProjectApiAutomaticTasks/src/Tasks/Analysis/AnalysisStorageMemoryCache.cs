using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationResourcesApi.TM.Common;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// Cache for Analysis tasks to hold the processed segments for determining repetitions and cross file repetitions.
    /// </summary>
    public class AnalysisStorageMemoryCache : IAnalysisDataStorage
    {
        private readonly LanguageTools _languageTools;
        private readonly TranslationMemorySettings _tmSettings;
        private readonly Dictionary<string, TranslationUnitData> _translationUnitsCache;

        /// <summary>
        /// Delegate called when a segment is added to the repetition cache. The delegate tells the storage type of the segment based on the internal match results and scoring results.
        /// </summary>
        public SegmentCategoryRecognizerDelegate SegmentCategoryRecognizer { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="languageTools">Language tools</param>
        /// <param name="tmSettings">Translation memory settings</param>
        public AnalysisStorageMemoryCache(LanguageTools languageTools, TranslationMemorySettings tmSettings)
        {
            _languageTools = languageTools;
            _translationUnitsCache = new Dictionary<string, TranslationUnitData>();
            _tmSettings = tmSettings;
        }

        private ImportResult AddTranslationUnit(TranslationUnit tu, TranslationUnitData tud)
        {
            var importResult = new ImportResult(Action.Unknown);

            // Identity is derived from the tokenized source segment only, so two units with the
            // same source text and different targets land in the same cache entry.
            var identityString = ComputeIdentityString(tu.SourceSegment);
            var idHash = identityString.ComputeIdentityStringHash();

            // The first unit seen for an identity stays the stored one; later duplicates only
            // report Merge and leave the cached data and its file index untouched.
            if (_translationUnitsCache.ContainsKey(idHash))
            {
                // Repeated
                importResult.Action = Action.Merge;
            }
            else if (!_translationUnitsCache.ContainsKey(idHash))
            {
                // Add
                _translationUnitsCache.Add(idHash, tud);
                // Only an added unit gets a TuId; a Merge result keeps the TuId that ImportResult
                // was constructed with.
                importResult.TuId = new PersistentObjectToken(tud.FileIndex, tud.Guid);
                importResult.Action = Action.Add;
            }
            return importResult;
        }

        /// <summary>
        /// Add a translation unit to the storage.
        /// </summary>
        /// <param name="tu">Translation unit</param>
        /// <param name="fileIndex">File index within the task</param>
        /// <param name="countData">ICountData with the type of segment this is (exact match, perfect match, in-content exact match)</param>
        /// <param name="internalMatchResult">Internal match result for the added segment</param>
        /// <param name="scoringResult">Scoring result for the added segment</param>
        public ImportResult AddTranslationUnit(TranslationUnit tu, int fileIndex, ICountData countData, InternalMatchResult internalMatchResult, int scoringResult)
        {
            var tud = new TranslationUnitData
                      {
                          FileIndex = fileIndex,
                          SegmentCountData = countData,
                          SegmentType = GetSegmentCategory(internalMatchResult, scoringResult)
                      };

            return AddTranslationUnit(tu, tud);
        }

        /// <summary>
        /// Get the TranslationUnitData for a given translation unit
        /// </summary>
        /// <param name="tu">Translation unit</param>
        /// <returns>TranslationUnitData for this translation unit</returns>
        public TranslationUnitData GetTranslationUnitData(TranslationUnit tu)
        {
            return new TranslationUnitData(tu);
        }

        /// <summary>
        /// Update internal repetitions count data for this translation unit. This updates the count data for all repetitions.
        /// </summary>
        /// <param name="tu">Translation unit to update internal repetitions count data count for</param>
        /// <param name="countData">Count to update this translation unit with</param>
        public void UpdateInternalRepetitionsCountData(TranslationUnit tu, ICountData countData)
        {
            if (countData == null)
                return;

            var identityString = ComputeIdentityString(tu.SourceSegment);
            var idHash = identityString.ComputeIdentityStringHash();

            // The first repetition stores the caller's count object itself, and later repetitions
            // increment that same object, so the caller's instance is mutated afterwards.
            if (_translationUnitsCache.ContainsKey(idHash) && _translationUnitsCache[idHash].InternalRepetitionsCountData != null)
            {
                _translationUnitsCache[idHash].InternalRepetitionsCountData.Increment(countData);
            }
            else if (_translationUnitsCache.ContainsKey(idHash))
            {
                // Nothing is recorded when the identity was never added, so repetitions of a
                // segment not yet in the cache are dropped.
                _translationUnitsCache[idHash].InternalRepetitionsCountData = countData;
            }
        }

        /// <summary>
        /// Check if a cross file repetition sets its file index to lower than the given file index. 
        /// </summary>
        /// <param name="tu">Translation unit to check if a lower file index should be set on</param>
        /// <param name="fileIndex">File index</param>
        /// <param name="countData">ICountData with the type of segment this is (exact match, perfect match, in-content exact match)</param>
        /// <param name="internalMatchResult">Internal match result for the added segment</param>
        /// <param name="scoringResult">Scoring result for the added segment</param>
        public bool CheckIfCrossFileRepetitionUpdate(TranslationUnit tu, int fileIndex, ICountData countData, InternalMatchResult internalMatchResult, int scoringResult)
        {
            var identityString = ComputeIdentityString(tu.SourceSegment);
            var idHash = identityString.ComputeIdentityStringHash();

            // Ownership of a cross-file repetition moves to the lowest file index, so the counts
            // are attributed to the file that comes first in the task regardless of processing
            // order.
            if (_translationUnitsCache.ContainsKey(idHash) && _translationUnitsCache[idHash].FileIndex > fileIndex)
            {
                // This cross file repetition sets its file index to lower than the current file index
                _translationUnitsCache[idHash].FileIndex = fileIndex;
                _translationUnitsCache[idHash].SegmentCountData = countData;
                _translationUnitsCache[idHash].SegmentType = GetSegmentCategory(internalMatchResult, scoringResult);
                // Remove any repetition data from when this segment was a repetition of another segment
                _translationUnitsCache[idHash].InternalRepetitionsCountData = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Search for a given segment.
        /// </summary>
        /// <param name="segment">Segment</param>
        /// <returns>SearchResults containing the results</returns>
        public SearchResults SearchSegment(Segment segment)
        {
            var searchResults = new SearchResults();

            var identityString = ComputeIdentityString(segment);
            var idHash = identityString.ComputeIdentityStringHash();

            if (_translationUnitsCache.ContainsKey(idHash))
            {
                // The hit is reported as a unit whose source and target are both the searched
                // segment; the cached file index and Guid travel in ResourceId so callers can tell
                // which file owns it.
                var sr = new SearchResult(null)
                         {
                             MemoryTranslationUnit = new TranslationUnit(segment, segment) { ResourceId = new PersistentObjectToken(_translationUnitsCache[idHash].FileIndex, _translationUnitsCache[idHash].Guid) }
                         };
                sr.MemoryTranslationUnit.AddFieldValues(_translationUnitsCache[idHash]);
                searchResults.Add(sr);
            }
            return searchResults;
        }

        /// <summary>
        /// The memory cache finds exact repetitions only; internal fuzzy matches need the file-based storage.
        /// </summary>
        public SearchResults FuzzySearchSegment(Segment segment, int fileIndex)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Reset all repetition data, but keep translation memory data.
        /// </summary>
        public void ResetRepetitionData()
        {
            // The cache holds only repetition entries, so this empties it completely, the same as
            // Clear except that the recognizer delegate is kept.
            _translationUnitsCache.Clear();
        }

        /// <summary>
        /// Clears all cached data, including repetition data and translation memory data.
        /// </summary>
        public void Clear()
        {
            _translationUnitsCache.Clear();
            SegmentCategoryRecognizer = null;
        }

        private SegmentCategoryType GetSegmentCategory(InternalMatchResult internalMatchResult, int scoringResult)
        {
            // Without a recognizer the category is null, so segments added before the delegate is
            // set carry no category.
            return SegmentCategoryRecognizer?.Invoke(internalMatchResult, scoringResult);
        }

        private string ComputeIdentityString(Segment segment)
        {
            LegacyAsyncHelpers.WrapAsyncCode(() => _languageTools.EnsureTokenizedSegmentAsync(segment));
            // Each formatting, auto-localization or text-replacement difference takes part in the
            // identity only when its penalty is above zero, so segments that differ only in an
            // unpenalized way count as repetitions of each other.
            return LanguageToolsHelpers.ComputeIdentityStringSegmentTokenized(segment,
                                                                              _tmSettings.MissingFormattingPenalty > 0,
                                                                              _tmSettings.DifferentFormattingPenalty > 0,
                                                                              _tmSettings.AutoLocalizationPenalty > 0,
                                                                              _tmSettings.TextReplacementPenalty > 0);
        }
    }
}
