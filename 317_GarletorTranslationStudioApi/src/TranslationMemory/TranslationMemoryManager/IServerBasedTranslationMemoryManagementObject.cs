/*
 * A translation memory management object with operations to delete the memory itself or one of its
 * language directions.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager
{
    /// <summary>
    /// The base interface is from the TranslationMemoryManager namespace brought in by the second
    /// using directive.
    /// </summary>
    public interface IServerBasedTranslationMemoryManagementObject : ITranslationMemoryManagementObject
    {
        bool Delete();
        /// <summary>
        /// Takes the management object of the language direction to delete. Like Delete, it returns
        /// a bool.
        /// </summary>
        bool DeleteLanguageDirection(ITranslationMemoryLanguageDirectionManagementObject languageDirectionManagementObject);
    }
}
