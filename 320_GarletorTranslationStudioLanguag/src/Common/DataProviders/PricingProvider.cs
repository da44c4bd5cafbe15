/*
 * Lists the pricing models offered for a source language and set of targets, keeping only those
 * that price the source against every requested target. Each kept model has its Location replaced
 * through the folders response before it is returned.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models.PricingModel;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.Common.DataProviders
{
    public class PricingProvider : IPricingProvider
    {
        private readonly  IStudioBFFService _studioBFFService;

        public PricingProvider(IStudioBFFService studioBFFService)
        {
            _studioBFFService = studioBFFService;
        }

        public async Task<ObservableCollection<PricingModel>> GetPricingModels(string accessQuery, string sourceLanguage, List<string> targetLanguages, FoldersModelResponse folders)
        {
            var pricingModels = new ObservableCollection<PricingModel>();
            var pricingModelsResponse = await _studioBFFService.GetPricingModelsListAsync(accessQuery, sourceLanguage, targetLanguages);

            //filter by supporting all the language directions - only keep supported models
            var unfilteredPricingModels = pricingModelsResponse.Items.ToList();
            foreach (var pricingModel in unfilteredPricingModels)
            {
                // A direction entry counts when its source equals sourceLanguage and its target is
                // one of targetLanguages, with both compared ignoring case.
                var languageDirectionPricingList = pricingModel.LanguageDirectionPricing
                    .Where(ldp => ldp.SourceLanguage.Equals(sourceLanguage, StringComparison.OrdinalIgnoreCase) 
                    && targetLanguages.Any(tl => tl.Equals(ldp.TargetLanguage, StringComparison.OrdinalIgnoreCase)));
                // A model is kept only when the number of matching entries equals the number of
                // targets. For example, with source en-US and targets de-DE and fr-FR, a model
                // pricing only en-US to de-DE gives 1 against 2 and is dropped.
                if (languageDirectionPricingList.Count() == targetLanguages.Count)
                {
                    //set pricing model location to user readable path
                    pricingModel.Location = folders.DetermineLocation(pricingModel.Location);
                    pricingModels.Add(pricingModel);
                }
            }


            return pricingModels;
        }
    }
}
