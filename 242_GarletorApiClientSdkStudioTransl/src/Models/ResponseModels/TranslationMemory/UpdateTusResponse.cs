using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.TranslationMemory
{
    /// <summary>
    /// Result of updating translation units by their ids, with the outcome of each unit.
    /// </summary>
    public class UpdateTusResponse
    {
        public bool Success { get; set; }

        public IList<AddOrUpdateTUsResult> Insights { get; set; }

        /// <summary>
        /// The outcome of each unit (the same list as <see cref="Insights"/>).
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public IList<AddOrUpdateTUsResult> Results => Insights;
    }
}
