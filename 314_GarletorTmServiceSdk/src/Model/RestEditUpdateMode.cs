namespace Garletor.TmService.Sdk.Model
{
    /// <summary>
    /// Specifies how to update a translation unit.
    /// </summary>
    public enum RestEditUpdateMode
    {
        /// <summary>
        /// Update any matching translation unit.
        /// </summary>
        UpdateTranslationUnit,

        /// <summary>
        /// Add a new translation unit.
        /// </summary>
        AddTranslationUnit,
    }
}
