namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// File state according to Split / Merge files
    /// </summary>
    public enum MergeState
    {
        /// <summary>
        /// the file is not merged or splitted due to lack of Condor server, or the file has no parent file for split
        /// </summary>
        NotMerged = 0,
        /// <summary>
        /// the file is merged
        /// </summary>
        Merged,
        /// <summary>
        /// the file is splitted into one or more children
        /// </summary>
        Split
    }
}
