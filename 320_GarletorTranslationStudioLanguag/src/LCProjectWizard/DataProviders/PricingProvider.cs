/*
 * Loads pricing models for a source language and a set of target languages. It keeps only the
 * models that price every requested direction, and rewrites each kept model's location by
 * resolving it against the given folder list.
 */
using Garletor.ApiClientSdk.Folders.Models;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models.PricingModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
	public class PricingProvider : IPricingProvider
	{
		private readonly IStudioBFFService _studioBFFService;

		public PricingProvider(IStudioBFFService studioBFFService)
		{
			_studioBFFService = studioBFFService;
		}

		public async Task<ObservableCollection<PricingModel>> GetPricingModels(string accessQuery, string sourceLanguage, List<string> targetLanguages, FoldersResponse folders)
		{
			var pricingModels = new ObservableCollection<PricingModel>();

			var pricingModelsResponseModels = await _studioBFFService.GetPricingModelsListAsync(accessQuery, sourceLanguage, targetLanguages);

			foreach (var pricingModel in pricingModelsResponseModels.Items.ToList())
			{
				var languagesDirectionsPricing = pricingModel.LanguageDirectionPricing.Where(ldp => ldp.SourceLanguage.Equals(sourceLanguage, StringComparison.OrdinalIgnoreCase) &&
				targetLanguages.Any(tl => tl.Equals(ldp.TargetLanguage, StringComparison.OrdinalIgnoreCase)));
				// A model is kept only when the number of matching directions equals the number of
				// targets. Example: source en-US with targets de-DE and fr-FR; a model pricing
				// only en-US to de-DE yields 1 instead of 2 and is dropped.
				if (languagesDirectionsPricing.Count() == targetLanguages.Count())
				{
					pricingModel.Location = LCExtensionMethods.DetermineLocation(folders, pricingModel.Location);

					pricingModels.Add(pricingModel);
				}
			}
			return pricingModels;
		}
	}
}
