/*
 * Result of adding or updating translation units: a success flag plus a list of
 * AddOrUpdateTUsResult entries in Insights.
 */
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels
{
    public class AddOrUpdateTUsResponse
    {
        public bool Success { get; set; }
        public IList<AddOrUpdateTUsResult> Insights { get; set; }
    }
}
