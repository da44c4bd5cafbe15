namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Values 0 to 8 are explicit, so reordering members does not change them.
    /// </summary>
    public enum RestLanguageResourceType
    {
        /// <summary>
        /// Resource type is undefined.
        /// </summary>
        Undefined = 0, // 0x00000000

        /// <summary>
        /// Resource type is variable recognition.
        /// </summary>
        Variables = 1, // 0x00000001

        /// <summary>
        /// Resource type is abbreviation recognition.
        /// </summary>
        Abbreviations = 2, // 0x00000002

        /// <summary>
        /// Resource type is ordinal follower recognition.
        /// </summary>
        OrdinalFollowers = 3, // 0x00000003

        /// <summary>
        /// Resource type is segmentation.
        /// </summary>
        SegmentationRules = 4, // 0x00000004

        /// <summary>
        /// The four recognizer resource types continue the numbering after SegmentationRules.
        /// </summary>
        DateTimeRecognizer = 5,

        NumberRecognizer = 6,

        MeasurementRecognizer = 7,

        CurrencyRecognizer = 8,
    }
}
