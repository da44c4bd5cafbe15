namespace Garletor.TmService.Sdk.Model.Search.Settings
{
    /// <summary>
    /// Lists the categories of built-in content recognizers. Any combination of the settings is valid. Choose 0 to
    /// disable all built-in content recognizers. Choose RecognizeAll to enable all built-in recognizers.
    /// </summary>
    /// <remarks>
    /// Do not change these enumeration values.
    /// </remarks>
    public enum RestBuiltinRecognizers
    {
        /// <summary>
        /// Does not recognize any built-in content.
        /// </summary>
        RecognizeNone = 0,

        /// <summary>
        /// Recognizes dates defined by the CLDR.
        /// </summary>
        RecognizeDates = 0x1,

        /// <summary>
        /// Recognizes times defined by the CLDR.
        /// </summary>
        RecognizeTimes = 0x2,

        /// <summary>
        /// Recognizes numbers defined by the CLDR.
        /// </summary>
        RecognizeNumbers = 0x4,

        /// <summary>
        /// Recognizes acronyms defined by the CLDR.
        /// </summary>
        RecognizeAcronyms = 0x8,

        /// <summary>
        /// Recognizes variables defined by the CLDR.
        /// </summary>
        RecognizeVariables = 0x10,

        /// <summary>
        /// Recognizes measurements defined by the CLDR.
        /// </summary>
        RecognizeMeasurements = 0x20,

        /// <summary>
        /// Recognizes alpha-numeric character-string patterns defined by CLDR.
        /// </summary>
        RecognizeAlphaNumeric = 0x40,

        /// <summary>
        /// Recognizes all built-in patterns defined by the CLDR.
        /// </summary>
        RecognizeAll = 0x7F
    }
}
