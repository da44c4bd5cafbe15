/*
 * Carries a list of TermbaseDetailed records returned by a termbases query.
 */
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.Terminology
{
    public class TermbasesDetailedResponse
    {
        public List<TermbaseDetailed> Termbases { get; set; }
    }
}
