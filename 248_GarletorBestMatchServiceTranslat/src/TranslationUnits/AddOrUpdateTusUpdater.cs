/*
 * Sends added or changed translation units to the translation service and turns the reply into
 * ImportResult arrays. The shorter AddOrUpdateTus overloads pass null for the previous hashes, and
 * the first also passes null for settings, so both funnel into the full overload. That overload
 * builds a request through the injected builder, waits for the async service call, and realigns
 * the results to the mask when needed. UpdateTusByTuIds follows the same build, call and convert
 * path for updates keyed by unit id.
 */
using System;
using System.Linq;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetFeedbackModels;
using Garletor.BestMatchService.TranslationProvider.Converters;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Platform.Interfaces.Threading;

namespace Garletor.BestMatchService.TranslationProvider.TranslationUnits
{
    internal class AddOrUpdateTusUpdater : IAddOrUpdateTusUpdater
    {
        private readonly IJoinableTaskFactory _joinableTaskFactory;
        private readonly IAddOrUpdateRequestBuilder _updateFeedbackRequestBuilder;

        public AddOrUpdateTusUpdater(IJoinableTaskFactory joinableTaskFactory, IAddOrUpdateRequestBuilder updateFeedbackRequestBuilder)
        {
            _joinableTaskFactory = joinableTaskFactory;
            _updateFeedbackRequestBuilder = updateFeedbackRequestBuilder;
        }

       public ImportResult[] AddOrUpdateTus(TranslationUnit[] translationUnits, bool[] mask, string profileId, ITranslationBFFService translationBFFService)
        {
            return AddOrUpdateTus(translationUnits, null, null, mask, profileId, translationBFFService);
        }

        public ImportResult[] AddOrUpdateTus(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask, string profileId, ITranslationBFFService translationBFFService)
        {
            return AddOrUpdateTus(translationUnits, null, settings, mask, profileId, translationBFFService);
        }

        public ImportResult[] AddOrUpdateTus(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask, string profileId, ITranslationBFFService translationBFFService)
        {
            var updateFeedbackRequest = _updateFeedbackRequestBuilder.BuildUpdateFeedbackRequest(translationUnits, previousTranslationHashes, settings, mask, profileId);
            // Run blocks until the async call finishes, so the response can be used directly by
            // this synchronous method.
            var response = _joinableTaskFactory.Run(async () => await translationBFFService.AddOrUpdateTusV2Async(updateFeedbackRequest).ConfigureAwait(false));
            var results = ImportResultBuilder.Build(response);

            // Results are returned as built when there is no mask, no results, one result per
            // unit, or a count that differs from the number of true mask entries; only a response
            // with exactly one result per true entry is spread out.
            if (mask == null || results == null || results.Count == translationUnits.Length
                || results.Count != mask.Count(m => m))
            {
                return results?.ToArray();
            }

            //In this scenario, we got a response for whitelisted TUs (therefore we need to adjust the index in the results list).
            var adjustedResults = new ImportResult[mask.Length];
            var i = 0;
            // For example, mask [true, false, true] with results [r0, r1] gives [r0, null, r1];
            // the array length follows mask.Length, not the unit count.
            for (var j = 0; j < mask.Length; j++)
            {
                if (mask[j])
                {
                    adjustedResults[j] = results[i];
                    i++;
                }
                else
                {
                    adjustedResults[j] = null;
                }
            }

            return adjustedResults;
        }

        public ImportResult[] UpdateTusByTuIds(TranslationUnit[] tus, ITranslationBFFService translationBFFService)
        {
            // An empty array also throws ArgumentNullException.
            if (tus == null || tus.Length == 0)
            {
                throw new ArgumentNullException("tus");
            }

            var request = _updateFeedbackRequestBuilder.BuildUpdateTusRequest(tus);

            // A null request, response or result list yields null instead of an empty array.
            if (request == null)
            {
                return null;
            }

            var updateFeedbackResult = _joinableTaskFactory.Run(async () => await translationBFFService.UpdateTusV2Async(request).ConfigureAwait(false));
            if (updateFeedbackResult == null)
            {
                return null;
            }

            var insights = updateFeedbackResult.Results;
            if (insights == null)
            {
                return null;
            }

            // Each service insight becomes one ImportResult. An action or error code name that
            // does not parse falls back to Action.Failed or ErrorCode.OPERATION_FAILED, and the
            // unit id is wrapped in a PersistentObjectToken with 0 as its first argument.
            return insights.Select(insight => new ImportResult
            {
                Action = Enum.TryParse<global::Garletor.LanguagePlatform.TranslationMemory.Action>(insight.Action, out var action) ? action : global::Garletor.LanguagePlatform.TranslationMemory.Action.Failed,
                ErrorCode = Enum.TryParse<global::Garletor.LanguagePlatform.Core.ErrorCode>(insight.ErrorCode, out var errorCode) ? errorCode : global::Garletor.LanguagePlatform.Core.ErrorCode.OPERATION_FAILED,
                TuId = new PersistentObjectToken(0, insight.TranslationUnitId)
            }).ToArray();
        }
    }
}
