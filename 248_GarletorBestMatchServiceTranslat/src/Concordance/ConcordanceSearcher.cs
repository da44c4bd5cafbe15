/*
 * Runs a concordance search synchronously. Search rejects empty text, builds the request, calls
 * the translation service through the joinable task factory, checks the response for resource
 * errors and only then hands it to the response builder. The same targetOnly flag, true only for
 * SearchMode.TargetOnly, goes to both the service call and the response builder so the highlights
 * are read from the side that was searched.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationService;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Platform.Interfaces.Threading;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.BestMatchService.TranslationProvider.Concordance
{
	internal class ConcordanceSearcher : IConcordanceSearcher
	{
		private readonly IConcordanceRequestBuilder _requestBuilder;

		private readonly IConcordanceResponseBuilder _responseBuilder;

		private readonly IJoinableTaskFactory _joinableTaskFactory;

		public ConcordanceSearcher(IConcordanceRequestBuilder requestBuilder, IConcordanceResponseBuilder responseBuilder, IJoinableTaskFactory joinableTaskFactory)
		{
			_requestBuilder = requestBuilder;
			_responseBuilder = responseBuilder;
			_joinableTaskFactory = joinableTaskFactory;
		}

		public SearchResults Search(SearchSettings settings, string searchText, LanguagePair languagePair, string profileId, ITranslationBFFService translationBFFService)
		{
			if (string.IsNullOrEmpty(searchText))
			{
				throw new ArgumentException("searchText cannot be null or empty");
			}
			bool targetOnly = settings.Mode == SearchMode.TargetOnly;
			TranslationRequestV2 request = _requestBuilder.BuildConcordanceRequest(settings, searchText, languagePair, profileId);
			// The async service call is blocked on through the joinable task factory, so Search
			// returns only after the response arrives; ConfigureAwait(false) lets the continuation
			// run without the captured context.
			TranslationResponseV2 translationResults = _joinableTaskFactory.Run(async () => await translationBFFService.ConcordanceSearchV2Async(request, targetOnly).ConfigureAwait(continueOnCapturedContext: false));
			HandleErrors(translationResults);
			return _responseBuilder.BuildConcordanceResults(translationResults, targetOnly);
		}

		/// <summary>
		/// Throws on the first applied resource whose status is Error, putting its message, status,
		/// resource type and id in the exception text; a null response or a null status list passes
		/// without error.
		/// </summary>
		private static void HandleErrors(TranslationResponseV2 translationResults)
		{
			Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels.AppliedResourceStatus appliedResourceStatus = translationResults?.AppliedResourcesStatus?.FirstOrDefault((s) => s.Status == Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels.TranslationResourceStatus.Error);
			if (appliedResourceStatus != null)
			{
				throw new Exception("One or more resources failed to process the request: " + appliedResourceStatus.StatusMessage + " " + appliedResourceStatus.Status.ToString() + " " + appliedResourceStatus.ResourceType.ToString() + " " + appliedResourceStatus.ResourceId);
			}
		}
	}
}
