namespace Garletor.ProjectApi
{
    /// <summary>
    /// The word counts of an analysis, by match category.
    /// </summary>
    public interface IAnalysisStatistics : IWordCountStatistics
    {
        ICountData Perfect { get; }

        ICountData InContextExact { get; }

        ICountData Exact { get; }

        ICountData Locked { get; }

        ICountData New { get; }

        /// <summary>
        /// One count for each analysis band of the project.
        /// </summary>
        IFuzzyCountData[] Fuzzy { get; }

        /// <summary>
        /// Whether the analysis counts are present and how they were made.
        /// </summary>
        ValueStatus AnalysisStatus { get; }

        /// <summary>
        /// Marks the analysis and word counts as brought up to date.
        /// </summary>
        void UpdateAll();

        /// <summary>
        /// Marks the word counts, and not the analysis, as brought up to date.
        /// </summary>
        void UpdateWordCountOnly();
    }
}
