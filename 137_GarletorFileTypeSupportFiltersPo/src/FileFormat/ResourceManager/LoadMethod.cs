namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.ResourceManager
{
    /// <summary>
    /// Defines the approach for retrieving the content from all Garletor file types.
    /// </summary>
    public enum LoadMethod
    {
        /// <summary>
        /// Return XmlDocument.
        /// </summary>
        FromCallingCode,

        /// <summary>
        /// Return XmlTextReader.
        /// </summary>
        FromCurrentCode
    }
}
