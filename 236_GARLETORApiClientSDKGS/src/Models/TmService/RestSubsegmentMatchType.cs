namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Decides whether case and formatting must already match before a subsegment counts as a
    /// match.
    /// </summary>
    public enum RestSubsegmentMatchType
    {
        /// <summary>Match subsegments only if their case and formatting matches the case and formatting in the original current translation</summary>
        Baseline = 0, // 0x00000000
        /// <summary>Match subsegments unconditionally, modify their case and formatting if necessary</summary>
        Full = 1, // 0x00000001
    }
}
