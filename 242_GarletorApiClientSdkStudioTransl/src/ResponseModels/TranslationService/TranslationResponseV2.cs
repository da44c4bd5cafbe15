/*
 * Translation response exposing results and applied resource statuses as plain IEnumerable
 * sequences without JSON attributes.
 */
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService
{
    public class TranslationResponseV2
    {
        public IEnumerable<Translation> Results { get; set; }

        public IEnumerable<AppliedResourceStatus> AppliedResourcesStatus { get; set; }
    }
}
