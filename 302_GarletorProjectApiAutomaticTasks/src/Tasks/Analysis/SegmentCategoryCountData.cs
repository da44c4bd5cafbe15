/*
 * Picks the analysis count bucket for one segment and adds that segment's counts to it. The public
 * DetermineSegmentCategory checks, in order, locked segments, document matches, missing TM results
 * and TM results. With TM results, a 100% score goes to an exact bucket. Below 100, internal
 * leverage is tried first, through InternalLeverageHelper and SegmentCategoryTypeBuilder, then the
 * TM fuzzy band. A best unit that came from machine translation is pushed to New. UpdateCountData
 * then builds count data from the search results and increments the chosen bucket. Buckets are
 * read from AnalysisBandsStatistics on every access.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Statistics;
using Garletor.ProjectApi.Translation;
using Garletor.ProjectApi.Translation.FuzzyMatchRepair;


namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// Handle the Task specific TU data, e.g. fill it with data, evaluates it for further usage: TUs in order to count the internal leverage results, and merging them in the end (history and DB)
    /// </summary>
    public class SegmentCategoryCountData : ISegmentCategoryCountData
    {
        #region Members

        private ISegmentCategoryTypeBuilder SegmentCategoryTypeBuilder { get; }
        /// <summary>
        /// Evaluated on each access, so the buckets always follow whichever file the shared
        /// statistics object currently points at.
        /// </summary>
        private FileWordCounts CurrentFileWordCounts => AnalysisBandsStatistics.CurrentFileWordCounts;
        private IList<FileWordCounts> ChildFilesWordCounts => AnalysisBandsStatistics.ChildFilesWordCounts;
        private Garletor.ProjectApi.Settings.TranslationMemorySettings TranslationMemorySettings => SegmentCategoryTypeBuilder.TranslationMemorySettings;
        public IAnalysisBandsStatistics AnalysisBandsStatistics => SegmentCategoryTypeBuilder.AnalysisBandsStatistics;
        public InternalLeverageHelper InternalLeverageHelper { get; private set; }
        #endregion

        // Methods

        #region ctor

        public SegmentCategoryCountData(ISegmentCategoryTypeBuilder segmentCategoryTypeBuilder, InternalLeverageHelper internalLeverageHelper)
        {
            SegmentCategoryTypeBuilder = segmentCategoryTypeBuilder;
            InternalLeverageHelper = internalLeverageHelper;
        }

        #endregion


        /// <summary>
        /// The order of checks decides the bucket: a document-match origin counts as Perfect even
        /// when TM results exist. The tud argument is replaced only on the cross-file repetition
        /// update path.
        /// </summary>
        public ICountDataExtended DetermineSegmentCategory(ISegmentPair segment, ICountDataExtended countData, SearchResults results, ref TranslationUnitData tud, bool reportLockedSegmentsSeparately)
        {
            ICountDataExtended segmentCategory;

            // Both conditions must hold. A locked segment with separate reporting switched off
            // falls through to the normal match-based checks.
            if (segment.Properties.IsLocked & reportLockedSegmentsSeparately)
            {
                segmentCategory = CurrentFileWordCounts.Locked;
            }
            else if (segment.Properties.TranslationOrigin != null && segment.Properties.TranslationOrigin.OriginType == "document-match")
            {
                segmentCategory = CurrentFileWordCounts.Perfect;
            }
            else if (results == null || results.Count == 0)
            {
                segmentCategory = DetermineSegmentNotInTMCategory(segment, countData, results, ref tud);
            }
            else
            {
                segmentCategory = DetermineSegmentInTMCategory(segment, countData, results, ref tud);
            }

            // Every null from the helpers ends up as New: no scoring result, a score below the
            // minimum, no covering band, or an unmapped category.
            return segmentCategory ?? CurrentFileWordCounts.New;
        }

        /// <summary>
        /// segmentCategory must be non-null; the result of DetermineSegmentCategory meets this
        /// because of its final New fallback.
        /// </summary>
        public void UpdateCountData(IParagraphUnit paragraphUnit, ICountDataExtended segmentCategory, SearchResults results, bool onlyOneSegment)
        {
            ICountDataExtended countData = CreateCountData(paragraphUnit, onlyOneSegment, results);
            segmentCategory.Increment(countData);
        }

        /// <summary>
        /// Takes results[0] as the best match, so results must be non-empty; the caller only comes
        /// here when Count is above zero.
        /// </summary>
        public ICountDataExtended DetermineSegmentInTMCategory(ISegmentPair segment, ICountDataExtended countData, SearchResults results, ref TranslationUnitData tud)
        {
            ICountDataExtended segmentCategory = null;
            SearchResult bestResult = results[0];
            if (bestResult?.ScoringResult == null) return null;

            // Example: a score of 100 with a SourceTargetMatch context gives InContextExact, and
            // any other context gives Exact. Internal leverage is not consulted for exact matches.
            if (bestResult.ScoringResult.Match == 100)
            {
                segmentCategory = (bestResult.ScoringResult.TextContextMatch == TextContextMatch.SourceTargetMatch)
                    ? CurrentFileWordCounts.InContextExact
                    : CurrentFileWordCounts.Exact;
            }
            else
            {
                if (bestResult.IsCandidateForInternalLeverage())
                {
                    segmentCategory = DetermineSegmentCategory(segment, countData, results, bestResult, ref tud);
                }
                // Runs only when internal leverage chose nothing. Example: score 85 with a minimum
                // of 70 picks the band covering 85, while score 60 stays null and the segment is
                // later counted as New.
                if (segmentCategory == null && bestResult.ScoringResult.Match >= TranslationMemorySettings.TranslationMinimumMatchValue)
                {
                    segmentCategory = GetFuzzyBand(CurrentFileWordCounts.Fuzzy, bestResult.ScoringResult.Match);
                }
            }

            // Applied on every path, exact matches included. When the best unit's origin is
            // MachineTranslation, anything other than InternalRepetitions becomes New.
            segmentCategory = DeterminSegmentCategoryForAT(segmentCategory, bestResult);

            return segmentCategory;
        }

        private ICountDataExtended DeterminSegmentCategoryForAT(ICountDataExtended segmentCategory, SearchResult bestResult)
        {
            // AT internal repetition and AT fuzzy currently not handled
            if (segmentCategory != CurrentFileWordCounts.InternalRepetitions && bestResult.MemoryTranslationUnit.Origin == TranslationUnitOrigin.MachineTranslation)
                segmentCategory = CurrentFileWordCounts.New;
            return segmentCategory;
        }

        /// <summary>
        /// A missing best result becomes -1, which the builder treats as "no TM score". The
        /// internal fuzzy match is then banded on its own score. With a real score it must also
        /// reach the minimum and beat the TM score.
        /// </summary>
        public ICountDataExtended DetermineSegmentCategory(ISegmentPair segment, ICountDataExtended countData, SearchResults results, SearchResult bestResult, ref TranslationUnitData tud)
        {
            int searchResult = bestResult?.ScoringResult != null ? bestResult.ScoringResult.Match : -1;


            InternalMatchResult internalMatchResult = InternalLeverageHelper.GetInternalLeverage(segment, results, countData, searchResult);
            // Calls the builder's DetermineSegmentCategory rather than GetSegmentCategory. It
            // therefore gets null, not New or a TM fuzzy band, when internal leverage finds
            // nothing, and the caller applies its own TM fallback.
            SegmentCategoryType categoryType = SegmentCategoryTypeBuilder.DetermineSegmentCategory(internalMatchResult, searchResult);
            if (categoryType != null)
            {
                switch (categoryType.Type)
                {
                    case SegmentCategoryTypeEnum.New: return CurrentFileWordCounts.New;
                    case SegmentCategoryTypeEnum.InternalRepetition: return CurrentFileWordCounts.InternalRepetitions;
                    case SegmentCategoryTypeEnum.InternalFuzzy: return CurrentFileWordCounts.InternalFuzzy[categoryType.FuzzyIndex];
                    case SegmentCategoryTypeEnum.Fuzzy: return CurrentFileWordCounts.Fuzzy[categoryType.FuzzyIndex];
                    case SegmentCategoryTypeEnum.CrossFileRepetition: return CurrentFileWordCounts.CrossFileRepetitions;
                    // Swaps tud for the stored data of the earlier occurrence and maps that stored
                    // type. A stored type outside the inner cases reaches break and returns null.
                    case SegmentCategoryTypeEnum.CrossFileRepetitionUpdate:
                    {
                        tud = internalMatchResult.CrossFileRepetitionData;
                        switch (tud.SegmentType.Type)
                        {
                            case SegmentCategoryTypeEnum.New: return CurrentFileWordCounts.New;
                            case SegmentCategoryTypeEnum.InternalRepetition: return CurrentFileWordCounts.InternalRepetitions;
                            case SegmentCategoryTypeEnum.InternalFuzzy: return CurrentFileWordCounts.InternalFuzzy[tud.SegmentType.FuzzyIndex];
                            case SegmentCategoryTypeEnum.Fuzzy: return CurrentFileWordCounts.Fuzzy[tud.SegmentType.FuzzyIndex];
                            case SegmentCategoryTypeEnum.CrossFileRepetition: return CurrentFileWordCounts.CrossFileRepetitions;
                        }
                    }
                    break;
                }
            }
            return null;
        }

        /// <summary>
        /// Passing no best result makes the score -1, so only internal leverage can decide the
        /// category.
        /// </summary>
        public ICountDataExtended DetermineSegmentNotInTMCategory(ISegmentPair segment, ICountDataExtended countData, SearchResults results, ref TranslationUnitData tud)
        {
            return DetermineSegmentCategory(segment, countData, results, null, ref tud);
        }

        public ICountDataExtended CreateCountData(IParagraphUnit paragraphUnit, bool onlyOneSegment, SearchResults results)
        {
            if (results == null)
            {
                // Without results the segment still counts once, with zero words and characters.
                return new CountDataExtended(1, 0, 0, 0, 0, 0, 0, 0);
            }

            int repWords = 0;
            int fragmentMatchFullRecallWordCount = 0;
            int fragmentMatchPartialRecallWordCount = 0;
            // Only merged segment and subsegment results supply fragment recall words and the
            // repaired word count of the first result; any other result type leaves these three at
            // 0.
            var mergedResults = results as SegmentAndSubsegmentSearchResultsMerged;
            if (mergedResults != null)
            {
                SubsegmentRecallWords subsegmentRecallWords = new SubsegmentRecallWords(mergedResults, TranslationMemorySettings);
                fragmentMatchFullRecallWordCount = subsegmentRecallWords.FragmentMatchFullRecallWords;
                fragmentMatchPartialRecallWordCount = subsegmentRecallWords.FragmentMatchPartialRecallWords;

                if (mergedResults.Results.Any())
                {
                    MatchRepairWordCounts wordCounts = MatchRepairUtil.GetMatchRepairWordCounts(mergedResults.Results[0]);
                    if (wordCounts != null)
                        repWords = wordCounts.RepairedWordCount;
                }
            }

            // A single segment whose paragraph carries a source count takes words or characters
            // from that count, depending on its unit, and the other from the results. Example:
            // Unit Word with Value 12 and 70 result characters gives 12 words and 70 characters.
            // Placeables and tags are 0.
            if (onlyOneSegment && paragraphUnit.Properties.SourceCount != null)
            {
                SourceCount sourceData = paragraphUnit.Properties.SourceCount;
                int chars = (sourceData.Unit == SourceCount.CountUnit.Char) ? Convert.ToInt32(sourceData.Value) : results.SourceWordCounts.Characters;
                int words = (sourceData.Unit == SourceCount.CountUnit.Word) ? Convert.ToInt32(sourceData.Value) : results.SourceWordCounts.Words;
                return new CountDataExtended(1, words, chars, 0, 0, repWords, fragmentMatchFullRecallWordCount, fragmentMatchPartialRecallWordCount);
            }
            else
            {
                // Otherwise every figure comes from the results' source word counts.
                return new CountDataExtended(results.SourceWordCounts.Segments, results.SourceWordCounts.Words, results.SourceWordCounts.Characters, results.SourceWordCounts.Placeables, results.SourceWordCounts.Tags, repWords, fragmentMatchFullRecallWordCount, fragmentMatchPartialRecallWordCount);
            }
        }


        /// <summary>
        /// Gets the correct fuzzy band for the given score.
        /// </summary>
        /// <param name="fuzzyData">Fuzzy count data (e.g. CurrentFileWordCounts.Fuzzy / InternalFuzzy)</param>
        /// <param name="score">Fuzzy score</param>
        /// <returns></returns>
        public ICountDataExtended GetFuzzyBand(IEnumerable<IFuzzyCountDataExtended> fuzzyData, int score)
        {
            // Band limits are inclusive, and the first band that contains the score wins. Example:
            // with bands 95–99 then 85–94, a score of 94 picks the second. A score no band covers
            // returns null.
            return fuzzyData.FirstOrDefault(fuzzy => score <= fuzzy.Band.MaximumMatchValue && score >= fuzzy.Band.MinimumMatchValue);
        }

        /// <summary>
        /// Resets internal leverage state and the child file counts. The current file's buckets are
        /// left as they are.
        /// </summary>
        public void Clear()
        {
            InternalLeverageHelper.Clear();
            ChildFilesWordCounts.Clear();
        }
    }
}
