namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// Emun the category of segment type for re-use statistics.
    /// </summary>
    public enum SegmentCategoryTypeEnum
    {
        /// <summary>
        /// Not defined category
        /// </summary>
        None,

        /// <summary>
        /// The type of new segment
        /// </summary>
        New,

        /// <summary>
        /// The type of repetition segment
        /// </summary>
        InternalRepetition,

        /// <summary>
        /// The type of repetition segment in another already analysed file in the task.
        /// </summary>
        CrossFileRepetition,

        /// <summary>
        /// The type is like a cross file repetition, the only difference is that there exists a target translation in this segment 
        /// and thus the translation text shall be updated. Normally, this type of repetition is already considered for updating with this version.
        /// </summary>
        CrossFileRepetitionUpdate,

        /// <summary>
        /// The type of fuzzy match found in one of the already analysed files in the task
        /// </summary>
        InternalFuzzy,

        /// <summary>
        /// The type of fuzzy match found in one of the included translation memories
        /// </summary>
        Fuzzy
    }
}
