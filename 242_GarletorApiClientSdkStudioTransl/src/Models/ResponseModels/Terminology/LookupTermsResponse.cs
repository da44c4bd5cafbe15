/*
 * Carries the list of term matches returned from a terminology lookup.
 */
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.Terminology
{
    public class LookupTermsResponse
    {
        public List<TermMatch> TermMatches { get; set; }
    }
}
