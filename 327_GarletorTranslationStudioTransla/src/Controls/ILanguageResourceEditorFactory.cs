using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
    /// <summary>
    /// Defines the contract for a language resource editor factory
    /// </summary>
    public interface ILanguageResourceEditorFactory
    {
        /// <summary>
        /// Creates a language resource editor for the specified language resource type
        /// </summary>
        /// <param name="languageResourceType">the language resource type</param>
        /// <param name="languageResourceBundle">the language resource group</param>
        ILanguageResourceEditor CreateLanguageResourceEditor(LanguageResourceType languageResourceType, LanguageResourceBundle languageResourceBundle);
    }
}
