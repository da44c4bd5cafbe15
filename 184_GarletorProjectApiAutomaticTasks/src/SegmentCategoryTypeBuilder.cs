using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
  /// <summary>
  /// Provides a builder to build SegmentCategoryType objects
  /// </summary>
  public class SegmentCategoryTypeBuilder : ISegmentCategoryTypeBuilder
  {
    /// <summary>
    /// Gets settings for translation memory within settings bundle
    /// </summary>
    public TranslationMemorySettings TranslationMemorySettings { get; private set; }
    /// <summary>
    /// Gets settings for analysis task within settings bundle
    /// </summary>
    public AnalysisTaskSettings AnalysisSettings { get; private set; }
    IAnalysisBand[] AnalysisBands
    {
      get
      {
        return AnalysisBandsStatistics.AnalysisBands;
      }
    }
    /// <summary>
    /// Gets analysis bands statistics object
    /// </summary>
    public IAnalysisBandsStatistics AnalysisBandsStatistics { get; private set; }
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="translationMemorySettings">Translation memory settings</param>
    /// <param name="analysisSettings">Analysis task settings</param>
    public SegmentCategoryTypeBuilder(TranslationMemorySettings translationMemorySettings,
      AnalysisTaskSettings analysisSettings, IAnalysisBandsStatistics analysisBandsStatistics)
    {
      TranslationMemorySettings = translationMemorySettings;
      AnalysisSettings = analysisSettings;
      AnalysisBandsStatistics = analysisBandsStatistics;
    }
    /// <summary>
    /// Gets segment category type
    /// </summary>
    /// <param name="internalMatchResult">Represents results of internal leverage</param>
    public SegmentCategoryType GetSegmentCategory(InternalMatchResult internalMatchResult, int scoringResult = -1)
    {
      var segmentCategoryType = DetermineSegmentCategory(internalMatchResult, scoringResult);
      // -1 means no scoring result; a main TM score below the translation minimum match value
      // falls through to New.
      if (segmentCategoryType == null && scoringResult != -1 && scoringResult >= (int)TranslationMemorySettings.TranslationMinimumMatchValue)
      {
        segmentCategoryType = GetFuzzyBandSegmentCategory(scoringResult);
      }
      return segmentCategoryType ?? new SegmentCategoryType(SegmentCategoryTypeEnum.New);
    }

    /// <summary>
    /// Determines the segment category
    /// </summary>
    /// <param name="internalMatchResult">Internal leverage results</param>
    /// <param name="scoringResult">Optionally the result of scoring using current scoring schema</param>
    public SegmentCategoryType DetermineSegmentCategory(InternalMatchResult internalMatchResult, int scoringResult = -1)
    {
      SegmentCategoryType segmentCategoryType = null;
      if (internalMatchResult != null)
      {
        // Order sets precedence: cross-file repetition, update, local repetition, adaptive
        // results, then internal fuzzy.
        if (AnalysisSettings.ReportCrossFileRepetitions && internalMatchResult.CrossFileRepetition)
        {
          segmentCategoryType = new SegmentCategoryType(SegmentCategoryTypeEnum.CrossFileRepetition);
        }
        else if (AnalysisSettings.ReportCrossFileRepetitions && internalMatchResult.CrossFileRepetitionUpdate)
        {
          segmentCategoryType = new SegmentCategoryType(SegmentCategoryTypeEnum.CrossFileRepetitionUpdate);
        }
        else if (internalMatchResult.LocalRepetition)
        {
          segmentCategoryType = new SegmentCategoryType(SegmentCategoryTypeEnum.InternalRepetition);
        }
        else if (internalMatchResult.NewBaseline)
        {
          segmentCategoryType = new SegmentCategoryType(SegmentCategoryTypeEnum.NewBaseline);
        }
        else if (internalMatchResult.NewLearnings)
        {
          segmentCategoryType = new SegmentCategoryType(SegmentCategoryTypeEnum.NewLearnings);
        }
        else if (scoringResult == -1 && internalMatchResult.InternalFuzzy != null && internalMatchResult.InternalFuzzy.ScoringResult != null)
        {
          segmentCategoryType = GetInternalFuzzyBandSegmentCategory(internalMatchResult.InternalFuzzy.ScoringResult.Match);
        }
        else if (scoringResult != -1 && internalMatchResult.InternalFuzzy != null
          && internalMatchResult.InternalFuzzy.ScoringResult != null
          && internalMatchResult.InternalFuzzy.ScoringResult.Match >= (int)TranslationMemorySettings.TranslationMinimumMatchValue && internalMatchResult.InternalFuzzy.ScoringResult.Match > scoringResult)
        {
          segmentCategoryType = GetInternalFuzzyBandSegmentCategory(internalMatchResult.InternalFuzzy.ScoringResult.Match);
        }
      }
      return segmentCategoryType;
    }
    /// <summary>
    /// Gets internal fuzzy band segment category
    /// </summary>
    /// <param name="scoring">Scoring value</param>
    public SegmentCategoryType GetInternalFuzzyBandSegmentCategory(int scoring)
    {
      return GetFuzzyBandSegmentCategory(scoring, true);
    }
    /// <summary>
    /// Gets fuzzy band segment category
    /// </summary>
    /// <param name="scoringResult">Scoring</param>
    public SegmentCategoryType GetFuzzyBandSegmentCategory(int scoringResult)
    {
      return GetFuzzyBandSegmentCategory(scoringResult, false);
    }
    private SegmentCategoryType GetFuzzyBandSegmentCategory(int scoringResult, bool internalFuzzy)
    {
      // -1 when no band covers the score, and the caller then gets null.
      int fuzzyBandIndex = GetFuzzyBandIndex(scoringResult);
      // may be -1
      if (fuzzyBandIndex != -1)
      {
        return new SegmentCategoryType(internalFuzzy ? SegmentCategoryTypeEnum.InternalFuzzy : SegmentCategoryTypeEnum.Fuzzy, fuzzyBandIndex);
      }
      return null;
    }
    public int GetFuzzyBandIndex(int score)
    {
      // get the band index corresponding to this score
      for (int i = 0; i < AnalysisBands.Length; i++)
      {
        var band = AnalysisBands[i];
        // Both bounds are inclusive and the first matching band wins, so with overlapping bands
        // the lower index is chosen; for example 75 with bands 75-84 and 70-79 gives index 0.
        if (score <= band.MaximumMatchValue && score >= band.MinimumMatchValue)
        {
          // found matching band
          return i;
        }
      }
      return -1;
    }
  }
}
