/*
 * Loads pricing models asynchronously for an access query, a source language and a list of target
 * languages, together with a FoldersResponse like the one IFolderProvider.GetFolders returns.
 */
using Garletor.ApiClientSdk.Folders.Models;
using Garletor.ApiClientSdk.StudioBFF.Models.PricingModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public interface IPricingProvider
    {
        Task<ObservableCollection<PricingModel>> GetPricingModels(string accessQuery,
											   string sourceLanguage,
											   List<string> targetLanguages,
											   FoldersResponse folders);
    }
}
