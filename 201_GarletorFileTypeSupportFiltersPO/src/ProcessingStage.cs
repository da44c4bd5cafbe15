namespace Garletor.FileTypeSupport.Filters.PO
{
    /// <summary>
    /// The stages of processing a field in a po-file.
    /// </summary>
    public enum ProcessingStage
    {
        /// <summary>
        /// The source value of a field
        /// </summary>
        Source,

        /// <summary>
        /// The target value of a field.
        /// </summary>
        Target,

        /// <summary>
        /// The n-plural value of a target.
        /// </summary>
        TargetPlurals,

        /// <summary>
        /// The n-plural value of a source.
        /// </summary>
        SourcePlurals,

        /// <summary>
        /// The context value of a field.
        /// </summary>
        Context
    };
}
