/*
 * Asynchronously loads translation engines for a source language, target languages and location,
 * given an access query and a permission list, as a bindable collection.
 */
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    public interface ITranslationEngineProvider
    {
        Task<ObservableCollection<TranslationEngine>> GetTranslationEnginesAsync(string sourceLanguage, List<string> targetLanguages, string locationId, string accessQuery, List<string> permissions);
    }
}
