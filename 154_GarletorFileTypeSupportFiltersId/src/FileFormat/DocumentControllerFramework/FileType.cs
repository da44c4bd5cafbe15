namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework
{
    /// <summary>
    /// Represents the IDML file types
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// Document file type
        /// </summary>
        DOCUMENT = 0,
        /// <summary>
        /// Master Spread file type
        /// </summary>
        MASTER_SPREAD = 1,
        /// <summary>
        /// Spread file type
        /// </summary>
        SPREAD = 2,
        /// <summary>
        /// Style file type
        /// </summary>
        STYLES = 3,
        /// <summary>
        /// Image file type
        /// </summary>
        IMAGES = 4,
        /// <summary>
        /// Meta data file type
        /// </summary>
        META_DATA = 5,
        /// <summary>
        /// Preferences file type
        /// </summary>
        PREFERENCES = 6,
        /// <summary>
        /// Graphics file type
        /// </summary>
        GRAPHICS = 7,
    }
}
