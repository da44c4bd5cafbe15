using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Sort specifications object model.</summary>
    public class SortSpecification
    {
        /// <summary>Criteria for search results sorting.</summary>
        [JsonProperty("criteria", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<Criteria> Criteria { get; set; }
    }
}
