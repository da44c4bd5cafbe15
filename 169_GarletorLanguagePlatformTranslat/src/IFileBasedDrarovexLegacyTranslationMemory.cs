namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents a Drarovex file based translation memory.
    /// </summary>
    public interface IFileBasedDrarovexLegacyTranslationMemory : IDrarovexLegacyTranslationMemory, IExportableLegacyTranslationMemory, ILegacyTranslationMemory
    {
        /// <summary>
        /// Gets the file path used to load this translation memory.
        /// </summary>
        string FilePath { get; }
    }
}
