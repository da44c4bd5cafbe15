/*
 * Runs a translation memory lookup against the translation service and turns the reply into search
 * results. Translate trims the units to at most the last two, builds a request from them, waits
 * for the service's suggestions, throws on any resource error and then builds the results. The
 * response builder receives the original untrimmed units and mask rather than the trimmed ones.
 */
using System;
using System.Linq;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;
using Garletor.BestMatchService.TranslationProvider.Helpers;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Platform.Interfaces.Threading;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService;

namespace Garletor.BestMatchService.TranslationProvider.Lookup
{
    public class LookupTranslator : ILookupTranslator
    {
        private readonly ILookupRequestBuilder _requestBuilder;
        private readonly ILookupResponseBuilder _responseBuilder;
        private readonly IJoinableTaskFactory _joinableTaskFactory;

        public LookupTranslator(ILookupRequestBuilder requestBuilder, ILookupResponseBuilder responseBuilder, IJoinableTaskFactory joinableTaskFactory)
        {
            _requestBuilder = requestBuilder;
            _responseBuilder = responseBuilder;
            _joinableTaskFactory = joinableTaskFactory;
        }

        public SegmentAndSubsegmentSearchResults[] Translate(SearchSettings settings,
            SubsegmentSearchSettings subsegmentSettings,
            SubsegmentSearchCondition condition, TranslationUnit[] allTus,
            bool[] mask, LanguagePair languagePair, string profileId, ITranslationBFFService translationBFFService)
        {
            // The trimmed mask is discarded, and only the trimmed units go into the request.
            var (translationUnits, _) = TranslationUnitsHelper.RemoveExtraContext(allTus, mask);
            var translationServiceRequest = _requestBuilder.BuildLookupRequest(settings, subsegmentSettings, translationUnits, languagePair, profileId);
            // Run waits for the asynchronous service call to finish, so that this method can
            // return its results synchronously.
            var translationResults = _joinableTaskFactory.Run(async () => await translationBFFService.SuggestTranslationAsync(translationServiceRequest).ConfigureAwait(false));
            // This check must come before the results are built, because any error status throws
            // and then no results are returned.
            HandleErrors(translationResults);
            return _responseBuilder.BuildLookupResult(translationResults, allTus, mask);
        }

        /// <summary>
        /// Only the first status marked Error is reported, and the exception message joins its
        /// status message, status, resource type and resource id with spaces. Unlike
        /// AppliedResourceStatusChecker, any resource type and any message counts here. A null
        /// response or a null status list passes without throwing.
        /// </summary>
        private static void HandleErrors(TranslationResponseV2 translationResults)
        {
            var errorWhileGettingSuggestions = translationResults?.AppliedResourcesStatus?
                .FirstOrDefault(s => s.Status == Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels.TranslationResourceStatus.Error);
            if (errorWhileGettingSuggestions != null)
            {
                throw new Exception(
                      "One or more resources failed to process the request: " + errorWhileGettingSuggestions.StatusMessage
                    + " " + errorWhileGettingSuggestions.Status.ToString()
                    + " " + errorWhileGettingSuggestions.ResourceType.ToString()
                    + " " + errorWhileGettingSuggestions.ResourceId);
            }
        }
    }
}
