namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Specifies what to do with the the existing translation unit text.
    /// </summary>
    public enum RestEditUpdateMode
    {
        /// <summary>
        /// Modify the current translation unit text to this html text.
        /// </summary>
        UpdateTranslationUnit = 0, // 0x00000000

        /// <summary>
        /// Add new translation unit text to the existing translation units as alternatives.
        /// </summary>
        AddTranslationUnit = 1, // 0x00000001
    }
}
