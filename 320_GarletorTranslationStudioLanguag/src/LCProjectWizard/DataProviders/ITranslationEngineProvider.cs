/*
 * Supplies translation resources: engines matching a folder set, language pair and location, and
 * the termbase, translation memory and engine names taken from a TranslationProfiles object.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;
using Garletor.ApiClientSdk.Folders.Models;
using Garletor.TranslationStudio.LanguageCloud;
using Garletor.ApiClientSdk.TranslationProfile.Models;
using Garletor.ApiClientSdk.Terminology.Models;
using Garletor.ApiClientSdk.TranslationMemory.Models;
using Garletor.ApiClientSdk.TranslationEngine.Models;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public interface ITranslationEngineProvider
    {
        /// <summary>
        /// Takes the same FoldersResponse and access query as the pricing and workflow providers,
        /// plus a location id.
        /// </summary>
        Task<ObservableCollection<TranslationEngine>> GetTranslationEnginesAsync(FoldersResponse folders, string sourceLanguage, List<string> targetLanguages, string locationId, string accessQuery);
        /// <summary>
        /// These three name lookups share one input type, so a single TranslationProfiles value can
        /// be passed to each of them.
        /// </summary>
        Task<ObservableCollection<Termbase>> GetTermbaseNames(TranslationProfiles translationProfiles);
        Task<ObservableCollection<TranslationMemoryResponse>> GetTranslationMemoryNames(TranslationProfiles translationProfiles);     
        Task<ObservableCollection<TranslationEngineResponse>> GetTranslationEngineNames(TranslationProfiles translationProfiles);
    }
}
