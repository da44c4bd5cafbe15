namespace Garletor.TmService.Sdk.Model.Search.Settings
{
    /// <summary>
    /// Specifies the subsegment matching strategy.
    /// </summary>
    public enum RestSubsegmentMatchType
    {
        /// <summary>
        /// Search only on subsegments in the baseline copy.
        /// </summary>
        Baseline = 0,

        /// <summary>
        /// Search one subsegment regardless of whether it is in the baseline copy of the segment, a suggestion, or a
        /// translation.
        /// </summary>
        Full
    }
}
