namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Specifies what to do with the modified fields of a translation unit.
    /// </summary>
    public enum RestFieldUpdateMode
    {
        /// <summary>
        /// Merge existing translation unit's fields with the modified ones.
        /// </summary>
        Merge = 0, // 0x00000000

        /// <summary>
        /// Overwrite existing translation unit's fields with the modified ones.
        /// </summary>
        Overwrite = 1, // 0x00000001

        /// <summary>
        /// Leave the translation unit's fields unchanged.
        /// </summary>
        LeaveUnchanged = 2, // 0x00000002
    }
}
