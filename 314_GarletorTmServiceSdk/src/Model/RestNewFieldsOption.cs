namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// Specifies the action to perform when a field in a field collection does not match one in the field template
    /// </summary>
    public enum RestNewFieldsOption
    {
        /// <summary>
        /// Add the new field to setup and update the TU.
        /// </summary>
        AddToSetup,
        /// <summary>
        /// Ignore the new field and update the TU.
        /// </summary>
        Ignore,
        /// <summary>
        /// Skip the TU to update.
        /// </summary>
        SkipTranslationUnit,
        /// <summary>
        /// Add an error to the log
        /// </summary>
        Error
    }
}
