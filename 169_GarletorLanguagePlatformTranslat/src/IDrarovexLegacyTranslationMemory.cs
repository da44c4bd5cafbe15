namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents a Drarovex translation memory.
    /// </summary>
    public interface IDrarovexLegacyTranslationMemory : IExportableLegacyTranslationMemory, ILegacyTranslationMemory
    {
        /// <summary>
        /// Gets or sets the user name used to access this translation memory.
        /// </summary>
        string UserName
        {
            // Settable so the caller can pick the user before the memory is accessed.
            get;
            set;
        }
    }
}
