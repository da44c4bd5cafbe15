using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents a wrapper for a <see cref="ITranslationMemory"/>.
    /// </summary>
    public interface ITranslationMemoryAdapter : IExportableLegacyTranslationMemory, ILegacyTranslationMemory
    {
        /// <summary>
        /// Gets the translation memory.
        /// </summary>
        ITranslationMemory TranslationMemory
        {
            // Wrapped memory; exports from the adapter cover only LanguageDirection, not every
            // direction of this memory.
            get;
        }

        /// <summary>
        /// Gets the language direction.
        /// </summary>
        ITranslationMemoryLanguageDirection LanguageDirection
        {
            // The one direction chosen when the adapter was obtained from
            // GetTranslationMemoryAdapter.
            get;
        }
    }
}
