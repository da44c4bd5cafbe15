namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// The behaviour in case of encountering new fields.
    /// </summary>
    public enum RestNewFieldsOption
    {
        /// <summary>
        /// Indicates to the TM to add the new fields to the setup. Translation unit will be imported with the new fields.
        /// </summary>
        AddToSetup = 0,

        /// <summary>
        /// Indicates to the TM to import the translation unit, ignoring the new fields.
        /// </summary>
        Ignore = 1,

        /// <summary>
        /// Indicates to the TM to skip the translation unit containing the new fields.
        /// </summary>
        SkipTranslationUnit = 2,

        /// <summary>
        /// Indicates to the TM to throw an exception.
        /// </summary>
        Error = 3,
    }
}
