/*
 * Declares a component that turns internal match results and scores into segment categories and
 * fuzzy band indexes, and exposes the translation memory settings, analysis settings and band
 * statistics it draws on.
 */
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    public interface ISegmentCategoryTypeBuilder
    {
        TranslationMemorySettings TranslationMemorySettings { get; }
        AnalysisTaskSettings AnalysisSettings { get; }
        IAnalysisBandsStatistics AnalysisBandsStatistics { get; }

        SegmentCategoryType GetSegmentCategory(InternalMatchResult internalMatchResult, int scoringResult = -1);
        SegmentCategoryType DetermineSegmentCategory(InternalMatchResult internalMatchResult, int scoringResult = -1);
        SegmentCategoryType GetFuzzyBandSegmentCategory(int scoringResult);
        SegmentCategoryType GetInternalFuzzyBandSegmentCategory(int scoringResult);
        int GetFuzzyBandIndex(int score);
    }
}
