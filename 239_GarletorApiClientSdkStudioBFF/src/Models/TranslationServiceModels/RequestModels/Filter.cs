using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Filter object model</summary>
    public class Filter
    {
        /// <summary>Expression to generate the query.</summary>
        [JsonProperty("expression", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Expression { get; set; }

        /// <summary>Collection of field names and values used to build the filter expression.</summary>
        [JsonProperty("fields", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FilterField> Fields { get; set; }

        /// <summary>Name of the filter. Used for debugging.</summary>
        [JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>Number of penalty points to assign to a result with the filter match.</summary>
        [JsonProperty("penalty", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Penalty { get; set; }
    }
}
