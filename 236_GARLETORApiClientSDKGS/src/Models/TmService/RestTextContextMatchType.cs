namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Defines the criteria that must be met before surrounding text is considered to match.
    /// </summary>
    public enum RestTextContextMatchType
    {
        /// <summary>
        /// Numbering starts at 1, so 0 does not name any member.
        /// </summary>
        PrecedingSourceAndTarget = 1, // 0x00000001
        PrecedingAndFollowingSource = 2, // 0x00000002
    }
}
