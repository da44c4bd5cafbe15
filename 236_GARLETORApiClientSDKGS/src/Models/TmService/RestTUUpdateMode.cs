namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Specifies what to do with the existing translation units.
    /// </summary>
    public enum RestTUUpdateMode
    {
        /// <summary>
        /// Update modes for existing translation units, with explicit values from 0 to 4.
        /// </summary>
        AddNew = 0, // 0x00000000
        Overwrite = 1, // 0x00000001
        LeaveUnchanged = 2, // 0x00000002
        KeepMostRecent = 3, // 0x00000003
        OverwriteCurrent = 4, // 0x00000004
    }
}
