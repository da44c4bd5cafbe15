namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework
{
    /// <summary>
    /// Defines the type of a GsditFile instance.
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// The file is the actual document to be processed.
        /// </summary>
        DOCUMENT
    }
}
