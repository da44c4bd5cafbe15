namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents the status of an exported TMX file.
    /// </summary>
    public enum TmxFileStatus
    {
        /// <summary>
        /// The TMX file does not exist.
        /// </summary>
        None,

        /// <summary>
        /// The TMX file exists.
        /// </summary>
        Available
    }
}
