namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents a TMX translation memory file.
    /// </summary>
    public interface ITmxLegacyTranslationMemory : ILegacyTranslationMemory
    {
        /// <summary>
        /// Gets the file path to this TMX file.
        /// </summary>
        string TmxFilePath
        {
            // Read-only; this type does not derive from IExportableLegacyTranslationMemory, so it
            // has no CreateExporter.
            get;
        }
    }
}
