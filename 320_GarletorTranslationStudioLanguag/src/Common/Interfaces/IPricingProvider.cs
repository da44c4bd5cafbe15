/*
 * Asynchronously loads pricing models matching a source language and target languages, using an
 * access query and the folders response, as a bindable collection.
 */
using Garletor.ApiClientSdk.StudioBFF.Models.PricingModel;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.Common.Interfaces
{
    public interface IPricingProvider
    {
        Task<ObservableCollection<PricingModel>> GetPricingModels(string accessQuery, string sourceLanguage, List<string> targetLanguages, FoldersModelResponse folders);
    }   
}
