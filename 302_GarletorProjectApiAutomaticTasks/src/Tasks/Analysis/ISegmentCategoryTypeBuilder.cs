using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// The interface for defining the segment category type
    /// </summary>
    public interface ISegmentCategoryTypeBuilder
    {
        /// <summary>
        /// The instance for the settings of TM
        /// </summary>
        TranslationMemorySettings TranslationMemorySettings { get; }

        /// <summary>
        ///  The instance for the settings of analysis
        /// </summary>
        AnalysisTaskSettings AnalysisSettings { get; }

        /// <summary>
        /// Get the analysis bands.
        /// </summary>
        IAnalysisBandsStatistics AnalysisBandsStatistics { get; }

        /// <summary>
        /// Determine the category for the passed internal TM match.
        /// </summary>
        /// <param name="internalMatchResult">The internal TM match</param>
        /// <param name="scoringResult">It's a compat match value for project TM update task.</param>
        /// <returns>Returns the category enum for the passed internal TM match.
        /// </returns>
        SegmentCategoryType GetSegmentCategory(InternalMatchResult internalMatchResult, int scoringResult = -1);

        /// <summary>
        /// Determine the category for the passed internal TM match.
        /// </summary>
        /// <param name="internalMatchResult">The internal TM match</param>
        /// <param name="scoringResult">It's a compat match value for project TM update task.</param>
        /// <returns>Returns the category enum for the passed internal TM match.
        /// </returns>
        SegmentCategoryType DetermineSegmentCategory(InternalMatchResult internalMatchResult, int scoringResult = -1);

        /// <summary>
        /// Determine the category of external fuzzy for the passed score.
        /// </summary>
        /// <param name="scoringResult">It's a compat match value for project TM update task.</param>
        /// <returns>the new instance of category for external fuzzy match.</returns>
        SegmentCategoryType GetFuzzyBandSegmentCategory(int scoringResult);

        /// <summary>
        /// Determine the category of internal fuzzy for the passed score
        /// </summary>
        /// <param name="scoringResult">This value must be one of the scores defined in 
        /// <see cref="ProjectApi.Implementation.Segment"/></param>
        /// <returns></returns>
        SegmentCategoryType GetInternalFuzzyBandSegmentCategory(int scoringResult);


        /// <summary>
        /// Returns the index of one specified fuzzy band.
        /// </summary>
        /// <param name="score"></param>
        /// <returns>The index of the fuzzy band containing passed score</returns>
        /// If return -1, it means cannot find the index of this score. We should throw exception.
        int GetFuzzyBandIndex(int score);
    }
}
