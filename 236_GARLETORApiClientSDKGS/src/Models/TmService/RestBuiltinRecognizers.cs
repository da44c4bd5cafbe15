namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Values are single bits so recognizers can be combined with bitwise OR; RecognizeNone is
    /// zero.
    /// </summary>
    public enum RestBuiltinRecognizers
    {
        /// <summary>
        /// Recognize nothing.
        /// </summary>
        RecognizeNone = 0,

        /// <summary>
        /// Recognize dates.
        /// </summary>
        RecognizeDates = 1,

        /// <summary>
        /// Recognize times.
        /// </summary>
        RecognizeTimes = 2,

        /// <summary>
        /// Recognize numbers.
        /// </summary>
        RecognizeNumbers = 4,

        /// <summary>
        /// Recognize acronyms.
        /// </summary>
        RecognizeAcronyms = 8,

        /// <summary>
        /// Recognize variables.
        /// </summary>
        RecognizeVariables = 16, // 0x00000010

        /// <summary>
        /// Recognize measurements.
        /// </summary>
        RecognizeMeasurements = 32, // 0x00000020

        /// <summary>
        /// Recognize alphanumeric texts.
        /// </summary>
        RecognizeAlphaNumeric = 64, // 0x00000040

        /// <summary>
        /// Recognize all recognition.
        /// </summary>
        RecognizeAll = RecognizeAlphaNumeric | RecognizeMeasurements | RecognizeVariables | RecognizeAcronyms | RecognizeNumbers | RecognizeTimes | RecognizeDates, // 0x0000007F
    }
}
