using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Services
{
    /// <summary>
    /// Gets templates used to define common file types and settings for language resource groups
    /// </summary>
    public interface ITemplateProvider
    {
        /// <summary>
        /// Gets all language resource templates
        /// </summary>
        /// <param name="translationMemoryManagementService">TM management service</param>
        /// <returns>List of all language resource templates</returns>
        IList<ILanguageResourcesTemplate> GetAllTemplates(ITranslationMemoryManagementService translationMemoryManagementService);
    }
}
