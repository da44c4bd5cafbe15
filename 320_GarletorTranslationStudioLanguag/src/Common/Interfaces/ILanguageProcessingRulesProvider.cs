/*
 * Asynchronously returns every language processing rule as a list of view-model objects.
 */
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    public interface ILanguageProcessingRulesProvider
    {
        Task<List<LanguageProcessingRule>> GetAllLanguageProcessingRules();
    }
}
