namespace Garletor.TmService.Sdk.Model
{

    /// <summary>
    /// Undefined is pinned to 0, so it is the default value. The other members number on from it in
    /// order, so inserting or reordering members changes the numeric value of every member after
    /// that point.
    /// </summary>
    public enum RestLanguageResourceType
    {
        /// <summary>
        /// Unspecified language resource type.
        /// The language resource typen in unknown or not yet defined
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Variables language resource type.
        /// </summary>
        Variables,

        /// <summary>
        /// Abbreviations language resource type.
        /// </summary>
        Abbreviations,

        /// <summary>
        /// Ordinal followers language resource type.
        /// </summary>
        OrdinalFollowers,

        /// <summary>
        /// Segmentations rules language resource type.
        /// </summary>
        SegmentationRules,

        /// <summary>
        /// Date recognizer patterns.
        /// </summary>
        DateTimeRecognizer,

        /// <summary>
        /// Number recognizer patterns.
        /// </summary>
        NumberRecognizer,

        /// <summary>
        /// Measurement recognizer patterns.
        /// </summary>
        MeasurementRecognizer,

        /// <summary>
        /// Currency recognizer patterns.
        /// </summary>
        CurrencyRecognizer
    }
}
