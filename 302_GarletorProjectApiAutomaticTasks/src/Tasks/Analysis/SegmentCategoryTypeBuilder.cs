using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi.Settings;


namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// Define the type of segment (NT, PM, FW ect.), e.g. New segment, a Fuzzy segment with a specific fuzzy band ect.
    /// </summary>
    public class SegmentCategoryTypeBuilder : ISegmentCategoryTypeBuilder
    {
        public TranslationMemorySettings TranslationMemorySettings { get; }
        public AnalysisTaskSettings AnalysisSettings { get; }
        private IAnalysisBand[] AnalysisBands => AnalysisBandsStatistics.AnalysisBands;
        public IAnalysisBandsStatistics AnalysisBandsStatistics { get; }

        public SegmentCategoryTypeBuilder(TranslationMemorySettings translationMemorySettings, AnalysisTaskSettings analysisSettings, IAnalysisBandsStatistics analysisBandsStatistics)
        {
            TranslationMemorySettings = translationMemorySettings;
            AnalysisSettings = analysisSettings;
            AnalysisBandsStatistics = analysisBandsStatistics;
        }

        /// <summary>
        /// Get the segment category type (NT, PM, FW ect.), e.g. New segment, a Fuzzy segment with a specific fuzzy band ect.
        /// </summary>
        /// <param name="internalMatchResult"></param>
        /// <param name="scoringResult"></param>
        /// <returns></returns>
        public SegmentCategoryType GetSegmentCategory(InternalMatchResult internalMatchResult, int scoringResult = -1)
        {
            // Unlike DetermineSegmentCategory, this never returns null. Without an internal
            // category, a TM score at or above the minimum gets a regular fuzzy band, and anything
            // else is New.
            SegmentCategoryType segmentCategory = DetermineSegmentCategory(internalMatchResult, scoringResult);
            if (segmentCategory == null && scoringResult != -1 && scoringResult >= TranslationMemorySettings.TranslationMinimumMatchValue)
                segmentCategory = GetFuzzyBandSegmentCategory(scoringResult);
            return segmentCategory ?? new SegmentCategoryType(SegmentCategoryTypeEnum.New);
        }

        /// <summary>
        /// Determine the type of segment (NT, PM, FW ect.), e.g. New segment, a Fuzzy segment with a specific fuzzy band ect.
        /// </summary>
        /// <param name="internalMatchResult"></param>
        /// <param name="scoringResult"></param>
        /// <returns></returns>
        public SegmentCategoryType DetermineSegmentCategory(InternalMatchResult internalMatchResult, int scoringResult = -1)
        {
            SegmentCategoryType segmentCategory = null;
            if (internalMatchResult == null)
                return null;

            // The branch order sets precedence: cross-file repetition, then cross-file update
            // (both only when reported), then local repetition, then internal fuzzy.
            if (AnalysisSettings.ReportCrossFileRepetitions && internalMatchResult.CrossFileRepetition)
            {
                segmentCategory = new SegmentCategoryType(SegmentCategoryTypeEnum.CrossFileRepetition);
            }
            else if (AnalysisSettings.ReportCrossFileRepetitions && internalMatchResult.CrossFileRepetitionUpdate)
            {
                segmentCategory = new SegmentCategoryType(SegmentCategoryTypeEnum.CrossFileRepetitionUpdate);
            }
            else if (internalMatchResult.LocalRepetition)
            {
                segmentCategory = new SegmentCategoryType(SegmentCategoryTypeEnum.InternalRepetition);
            }
            else if (scoringResult == -1 && internalMatchResult.InternalFuzzy?.ScoringResult != null)
            {
                segmentCategory = GetInternalFuzzyBandSegmentCategory(internalMatchResult.InternalFuzzy.ScoringResult.Match);
            }
            else if (scoringResult != -1 && internalMatchResult.InternalFuzzy?.ScoringResult != null && internalMatchResult.InternalFuzzy.ScoringResult.Match >= TranslationMemorySettings.TranslationMinimumMatchValue && internalMatchResult.InternalFuzzy.ScoringResult.Match > scoringResult)
            {
                segmentCategory = GetInternalFuzzyBandSegmentCategory(internalMatchResult.InternalFuzzy.ScoringResult.Match);
            }

            return segmentCategory;
        }


        /// <summary>
		/// Gets the correct internal Fuzzy band for the given score.
		/// </summary>
		/// <param name="scoring">Fuzzy score</param>
		/// <returns></returns>
		public SegmentCategoryType GetInternalFuzzyBandSegmentCategory(int scoring)
        {
            return GetFuzzyBandSegmentCategory(scoring, true);
        }

        /// <summary>
        /// Gets the correct Fuzzy band for the given score.
        /// </summary>
        /// <param name="scoringResult">Fuzzy score</param>
        /// <returns></returns>
        public SegmentCategoryType GetFuzzyBandSegmentCategory(int scoringResult)
        {
            return GetFuzzyBandSegmentCategory(scoringResult, false);
        }

        private SegmentCategoryType GetFuzzyBandSegmentCategory(int scoringResult, bool internalFuzzy)
        {
            int fuzzyIndex = GetFuzzyBandIndex(scoringResult);
            // -1 means no band covers the score. Returning null lets callers fall back to other
            // categories or New.
            if (fuzzyIndex != -1)
                return new SegmentCategoryType(internalFuzzy ? SegmentCategoryTypeEnum.InternalFuzzy : SegmentCategoryTypeEnum.Fuzzy, fuzzyIndex);
            return null;
        }

        /// <summary>
        /// Get a specific fuzzy band index for a given score
        /// </summary>
        /// <param name="score">The fuzzy result score</param>
        /// <returns></returns>
        public int GetFuzzyBandIndex(int score)
        {
            // The index is the band's position in AnalysisBands, with inclusive limits. When bands
            // overlap, the first matching band wins.
            for (int index = 0; index < AnalysisBands.Length; index++)
            {
                IAnalysisBand band = AnalysisBands[index];
                if (score <= band.MaximumMatchValue && score >= band.MinimumMatchValue)
                    return index;
            }
            return -1;
        }
    }
}
