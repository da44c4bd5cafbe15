namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    ///  Specifies how to handle the whitespace between separated translation units.
    /// </summary>
    public enum RestUnitSeparationMode
    {
        /// <summary>
        /// The source and target language of the TranslationMemory define the whitespace separationm mode.
        /// </summary>
        Auto = 0, // 0x00000000

        /// <summary>
        /// This option deletes all white space between translation units.
        /// </summary>
        DeleteWhitespace = 1, // 0x00000001

        /// <summary>
        /// This option inserts a space between each translation unit. Standalone tags such as placeholders are ignored.
        /// </summary>
        InsertSpace = 2, // 0x00000002

        /// <summary>
        /// This option inserts a nonbreaking space between each translation unit. Standalone tags such as placeholders are ignored.
        /// </summary>
        InsertNonbreakingSpace = 3, // 0x00000003

        /// <summary>
        /// Specifies a separator to be inserted between each translation unit.
        /// </summary>
        InsertSpecifiedSeparator = 4, // 0x00000004
    }
}
