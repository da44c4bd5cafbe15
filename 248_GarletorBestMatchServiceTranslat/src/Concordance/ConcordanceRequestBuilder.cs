/*
 * Builds the request for a concordance search from the language pair's source and target culture
 * names, the translation profile id, the raw search text, and translation settings whose result
 * cap and minimum score come from the caller's search settings.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationService;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Concordance
{
	internal class ConcordanceRequestBuilder : IConcordanceRequestBuilder
	{
		/// <summary>
		/// Favor is always set to the target scope and Resources is left null, whatever the search
		/// mode; the mode travels separately as the targetOnly flag that ConcordanceSearcher passes
		/// to the service.
		/// </summary>
		public TranslationRequestV2 BuildConcordanceRequest(SearchSettings settings, string searchText, Garletor.LanguagePlatform.Core.LanguagePair languagePair, string profileId)
		{
			return new TranslationRequestV2
			{
				LanguagePair = new Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels.LanguagePair
				{
					Source = languagePair.SourceCultureName,
					Target = languagePair.TargetCultureName
				},
				Definition = new Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels.Definition
				{
					TranslationProfileId = profileId,
					Resources = null,
					Settings = new Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels.Settings
					{
						Favor = TranslationScope.Target,
						Translation = new TranslationSettings
						{
							MaxResults = settings.MaxResults,
							MinScore = settings.MinScore
						}
					}
				},
				SearchText = searchText
			};
		}
	}
}
