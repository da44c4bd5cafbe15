using System;
using System.Collections.Generic;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Lingua;
using Garletor.LanguagePlatform.TranslationMemory;

using Garletor.ProjectApi.Helpers;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    public class AnalysisStorageMemoryCache: IAnalysisDataStorage
    {
        private readonly LanguagePlatform.Lingua.LanguageTools languageTools;
        private readonly TranslationMemorySettings tmSettings;
        private readonly Dictionary<string, TranslationUnitData> translationUnitsCache;

        #region Properties
        /// <summary>
        /// Gets/sets the segment category recognizer to be used by analysis task
        /// </summary>
        public SegmentCategoryRecognizerDelegate SegmentCategoryRecognizer { get; set; }
        #endregion Properties

        #region Constructors
        public AnalysisStorageMemoryCache(
            LanguagePlatform.Lingua.LanguageTools languageTools,
            TranslationMemorySettings tmSettings)
        {
            this.languageTools = languageTools;
            translationUnitsCache = new Dictionary<string, TranslationUnitData>();
            this.tmSettings = tmSettings;
        }
        #endregion Constructors

        #region Private methods
        private ImportResult AddTranslationUnit(TranslationUnit tu, TranslationUnitData tud)
        {
            var result = new ImportResult(LanguagePlatform.TranslationMemory.Action.Add);
            var segmentString = ComputeIdentityString(tu.SourceSegment);

            // The key is a hash of the identity string, not the text itself. Every lookup must
            // build the key the same way, through ComputeIdentityString and then
            // ComputeIdentityStringHash, or matches are missed.
            var sourceHash = segmentString.ComputeIdentityStringHash();

            // The first occurrence of a source wins: a repeat only reports Overwrite and never
            // replaces the stored data, word counts or file index.
            if (translationUnitsCache.ContainsKey(sourceHash))
            {
                result.Action = LanguagePlatform.TranslationMemory.Action.Overwrite;
            }
            else if (!translationUnitsCache.ContainsKey(sourceHash))
            {
                translationUnitsCache.Add(sourceHash, tud);
                // The token is built from the stored data's file index and Guid, so a later
                // SearchSegment hit resolves to the same pair. It is only set when a new entry is
                // added.
                result.TuId = new PersistentObjectToken(tud.FileIndex, tud.Guid);
                result.Action = LanguagePlatform.TranslationMemory.Action.Add;
            }

            return result;
        }
        #endregion Private methods

        #region Public methods
        /// <summary>
        /// Add translation unit to memory
        /// </summary>
        /// <param name="tu">Prebuilt translation unit</param>
        /// <param name="internalMatchResult">InternalMatchResult instance with internal match information</param>
        /// <param name="scoringResult">Scoring result</param>
        /// <param name="countData">Segment CountData</param>
        /// <param name="fileIndex">Document index</param>
        //BI9198 - Cross-file repetitions are not calculated correctly when using Analysis Automatic Task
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
        /// Get all data corresponding to segment associated with trnslationUnit object as TranslationUnitData
        /// </summary>
        public TranslationUnitData GetTranslationUnitData(TranslationUnit tu)
        {
            // Builds new data from the unit alone and does not read the cache.
            return new TranslationUnitData(tu);
        }

        /// <summary>
        /// Update cross-file repetitions data in memory for selected translation unit
        /// </summary>
        /// <param name="tu"></param>
        /// <param name="countData"></param>
        //BI9198 - Cross-file repetitions are not calculated correctly when using Analysis Automatic Task
        public void UpdateInternalRepetitionsCountData(TranslationUnit tu, ICountData countData)
        {
            if (countData != null)
            {
                var segmentString = ComputeIdentityString(tu.SourceSegment);
                var sourceHash = segmentString.ComputeIdentityStringHash();
                // Source segment already in in-memory TM being built
                if (translationUnitsCache.ContainsKey(sourceHash) &&
                    translationUnitsCache[sourceHash].InternalRepetitionsCountData!=null)
                {
                    translationUnitsCache[sourceHash].InternalRepetitionsCountData.Increment(countData);
                }
                else if (translationUnitsCache.ContainsKey(sourceHash))
                {
                    translationUnitsCache[sourceHash].InternalRepetitionsCountData = countData;
                }
            }
        }

        //BI9198 - Cross-file repetitions are not calculated correctly when using Analysis Automatic Task
        //BI8985 - AT Revised - File Format Agnostic - Project Analyze Task not categorizing correctly
        public bool CheckIfCrossFileRepetitionUpdate(TranslationUnit tu, int fileIndex, ICountData countData, InternalMatchResult internalMatchResult, int scoringResult)
        {
            var segmentString = ComputeIdentityString(tu.SourceSegment);
            var sourceHash = segmentString.ComputeIdentityStringHash();
            // Source segment already in in-memory TM being built
            if (translationUnitsCache.ContainsKey(sourceHash) &&
                translationUnitsCache[sourceHash].FileIndex > fileIndex)
            {
                translationUnitsCache[sourceHash].FileIndex = fileIndex;
                translationUnitsCache[sourceHash].SegmentCountData = countData;
                translationUnitsCache[sourceHash].SegmentType = GetSegmentCategory(internalMatchResult, scoringResult);
                // The repetition totals gathered against the old, later file no longer apply once
                // an earlier file owns the entry, so they are dropped and start again from the
                // next update.
                translationUnitsCache[sourceHash].InternalRepetitionsCountData = null;

                return true;
            }
            return false;
        }


        /// <summary>
        /// Searches segment for identical matches
        /// </summary>
        /// <param name="segment">Source segment</param>
        /// <returns>SearchResult instance with translation unitdata corresponding to identical string found in memory</returns>
        public SearchResults SearchSegment(Segment segment)
        {
            var results = new SearchResults();

            var segmentString = ComputeIdentityString(segment);
            var sourceHash = segmentString.ComputeIdentityStringHash();

            if (translationUnitsCache.ContainsKey(sourceHash))
            {
                // Returns an empty result set when the source is unknown, and at most one result
                // otherwise.
                var result = new SearchResult(null);
                // Source and target are both the searched segment, since the cache keeps only data
                // and not translations. The stored data is attached as field values.
                result.MemoryTranslationUnit = new TranslationUnit(segment, segment)
                {
                    ResourceId = new PersistentObjectToken(translationUnitsCache[sourceHash].FileIndex, translationUnitsCache[sourceHash].Guid)
                };
                result.MemoryTranslationUnit.AddFieldValues(translationUnitsCache[sourceHash]);
                results.Add(result);
            }
            return results;
        }

        /// <summary>
        /// Clear any stored repetitions data
        /// </summary>
        public void ResetRepetitionData()
        {
            translationUnitsCache.Clear();
        }

        /// <summary>
        /// Unlike ResetRepetitionData, this also drops the recognizer, so categories come out null
        /// until it is set again.
        /// </summary>
        public void Clear()
        {
            translationUnitsCache.Clear();
            SegmentCategoryRecognizer = null;
        }
        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Gets the segment category
        /// </summary>
        /// <param name="internalMatchResult">InternalMatchResult instance with internal match information</param>
        /// <param name="scoringResult">Scoring result</param>
        /// <returns>the segment category type</returns>
        private SegmentCategoryType GetSegmentCategory(InternalMatchResult internalMatchResult, int scoringResult)
        {
            // With no recognizer set, for example after Clear, the category is null.
            if (SegmentCategoryRecognizer != null)
            {
                return SegmentCategoryRecognizer(internalMatchResult, scoringResult);
            }
            return null;
        }

        private string ComputeIdentityString(Segment segment)
        {
            // The identity string is computed from tokens, so the segment must be tokenized first.
            // This may change the passed segment.
            languageTools.EnsureTokenizedSegment(segment);
            // Each formatting or localisation aspect takes part in the identity string only when
            // its penalty is above zero. With a zero penalty, segments differing only in that
            // aspect share a key and count as repetitions.
            return segment.ComputeIdentityStringSegmentTokenized(tmSettings.MissingFormattingPenalty > 0,
                                                                tmSettings.DifferentFormattingPenalty > 0,
                                                                tmSettings.AutoLocalizationPenalty > 0,
                                                                tmSettings.TextReplacementPenalty > 0);
        }
        #endregion Private methods

    }
}
