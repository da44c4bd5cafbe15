using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Resource instance settings.</summary>
    public class ResourceInstanceSettings
    {
        /// <summary>Specifies whether to use the translation update features.</summary>
        [JsonProperty("update", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Update { get; set; }

        /// <summary>Specifies whether to use the resource for translation.</summary>
        [JsonProperty("translate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Translate { get; set; }

        /// <summary>Specifies whether to use the translation memory for concordance.</summary>
        [JsonProperty("concordance", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Concordance { get; set; }

        /// <summary>Defines the resource penalty. The value is added to the match score.</summary>
        [JsonProperty("penalty", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Penalty { get; set; }

        /// <summary>Additional properties not mapped to other members.</summary>
        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get; set; } 

        /// <summary>List of resource IDs.</summary>
        [JsonProperty("glossaryIds", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> GlossaryIds { get; set; }
    }
}
