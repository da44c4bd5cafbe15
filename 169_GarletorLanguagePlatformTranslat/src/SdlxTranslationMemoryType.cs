namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents the types of SDLX translation memory.
    /// </summary>
    public enum SdlxTranslationMemoryType
    {
        /// <summary>
        /// Order matters to anything that stores these values as integers, so new members go at the
        /// end.
        /// </summary>
        SdlxFile, SdlxServer, SdlxSqlServer
    }
}
