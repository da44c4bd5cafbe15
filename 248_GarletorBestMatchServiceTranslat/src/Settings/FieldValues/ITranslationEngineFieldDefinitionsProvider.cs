using Garletor.LanguagePlatform.TranslationMemoryApi;
using System.Collections.Generic;

namespace Garletor.BestMatchService.TranslationProvider.Settings.FieldValues
{
    /// <summary>
    /// Supplies field definitions for one or several translation engines.
    /// </summary>
    public interface ITranslationEngineFieldDefinitionsProvider
    {
        /// <summary>
        /// Gets the multiple translation engines field definitions
        /// </summary>
        /// <param name="translationEnginesIds">The translation engines ids</param>
        /// <returns>The given field definitions</returns>
        FieldDefinitionCollection GetTranslationEnginesFieldDefinitions(List<string> translationEnginesIds);

        /// <summary>
        /// Gets the translation engine field definitions
        /// </summary>
        /// <param name="translationEngineId">The translation engine id</param>
        /// <returns>The given field definitions</returns>
        FieldDefinitionCollection GetTranslationEngineFieldDefinitions(string translationEngineId);
    }
}
