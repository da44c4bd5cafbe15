using System;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository
{
    /// <summary>
    /// Represents information about a translation memory repository
    /// </summary>
    public interface ITranslationMemoryInfo
    {
        /// <summary>
        /// Gets the translation memory URI
        /// </summary>
        Uri Uri { get; }

        /// <summary>
        /// Gets the file path for a file base translation memory
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// Gets the translation memory named filters
        /// </summary>
        ITranslationMemoryNamedFilters Filters { get; }
    }
}
