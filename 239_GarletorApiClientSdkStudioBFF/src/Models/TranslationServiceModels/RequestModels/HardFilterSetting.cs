using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Hard filter object model</summary>
    public class HardFilterSetting
    {
        /// <summary>Expression to generate the query.</summary>
        [JsonProperty("expression", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Expression { get; set; }

        /// <summary>Collection of field names and values used to build the filter expression.</summary>
        [JsonProperty("fields", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FilterField> Fields { get; set; }
    }
}
