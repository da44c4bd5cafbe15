namespace GARLETOR.ApiClientSDK.GS.Models
{
    /// <summary>
    /// Merge State of a project
    /// </summary>
    public enum MergeState
    {
        /// <summary>
        /// Not merged
        /// </summary>
        NotMerged,
        /// <summary>
        /// Merged
        /// </summary>
        Merged,
        /// <summary>
        /// Split
        /// </summary>
        Split
    }
}
