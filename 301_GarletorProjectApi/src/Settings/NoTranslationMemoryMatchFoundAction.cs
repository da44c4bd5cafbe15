namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// What the translate task does with a segment no translation memory match was applied to.
    /// The task and the settings page name the same three choices in their own words: those
    /// names are aliases of one value.
    /// </summary>
    public enum NoTranslationMemoryMatchFoundAction
    {
        /// <summary>
        /// An empty target gets a copy of the source.
        /// </summary>
        CopySourceToTarget = 0,
        CopySource = CopySourceToTarget,
        CopySourceToTargetLanguage = CopySourceToTarget,

        /// <summary>
        /// The machine translation providers of the cascade are searched as well.
        /// </summary>
        ApplyAutomatedTranslation = 1,
        PerformMachineTranslation = ApplyAutomatedTranslation,

        /// <summary>
        /// The target is left as it is.
        /// </summary>
        LeaveEmpty = 2,
        LeaveTargetSegment = LeaveEmpty,
        LeaveTargetEmpty = LeaveEmpty,
        /// <summary>
        /// The target is left empty but for the source's tags at its start (the translate-and-analyze
        /// server leaves it empty).
        /// </summary>
        InsertCurrentTagsAtStart = 3
    }
}
