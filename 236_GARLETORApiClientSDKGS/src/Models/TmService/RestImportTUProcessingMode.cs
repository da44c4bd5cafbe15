namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// The translation unit import processing mode.
    /// </summary>
    public enum RestImportTUProcessingMode
    {
        /// <summary>
        /// Selects whether the cleaned form, the raw form, or both forms of each imported
        /// translation unit are processed.
        /// </summary>
        ProcessCleanedTUOnly = 0, // 0x00000000
        ProcessRawTUOnly = 1, // 0x00000001
        ProcessBothTUs = 2, // 0x00000002
    }
}
