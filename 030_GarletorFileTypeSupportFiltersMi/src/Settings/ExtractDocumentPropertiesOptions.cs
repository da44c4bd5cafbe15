namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Settings
{
    /// <summary>
    /// Describes document properties that will be extracted and imported.
    /// </summary>
    public enum ExtractDocumentPropertiesOptions
    {
        /// <summary>
        /// Document properties will not be extracted/imported
        /// </summary>
        None,
        /// <summary>
        /// All document properties will be extracted/imported
        /// </summary>
        All,
        /// <summary>
        /// Only summary document properties will be extracted/imported
        /// </summary>
        Summary,
        /// <summary>
        /// Only custom document properties will be extracted/imported
        /// </summary>
        Custom
    }
}
