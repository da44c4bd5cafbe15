namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// Describes how context entries in a TM Search should be matched.
    /// </summary>
    public enum RestTextContextMatchType
    {
        // 0 - do not use

        /// <summary>
        /// Segments match when their preceding context is identical in source and target.
        /// </summary>
        PrecedingSourceAndTarget = 1,

        /// <summary>
        /// Segments match when both the preceding and the following contexts respectively  segments match for their
        /// source text.
        /// </summary>
        PrecedingAndFollowingSource
    }
}
