using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository
{
    /// <summary>
    /// Represents information about a translation memory named filter
    /// </summary>
    public interface ITranslationMemoryNamedFilterInfo
    {
        /// <summary>
        /// Gets or sets the name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the language direction
        /// </summary>
        LanguagePair LanguageDirection { get; set; }

        /// <summary>
        /// Gets or sets the filter as string
        /// </summary>
        string FilterExpressionString { get; set; }
    }
}
