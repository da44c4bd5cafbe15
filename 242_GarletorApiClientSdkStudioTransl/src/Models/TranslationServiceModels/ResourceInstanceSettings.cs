/*
 * Per-resource switches sent with a request. The known options are nullable and left out when
 * unset, and any other keys round-trip through AdditionalProperties.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// What a resource is used for in a request, its penalty and the glossaries it brings.
    /// </summary>
    public class ResourceInstanceSettings
    {
        [JsonProperty("update", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Update { get; set; }

        [JsonProperty("translate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Translate { get; set; }

        [JsonProperty("concordance", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Concordance { get; set; }

        [JsonProperty("penalty", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Penalty { get; set; }

        /// <summary>
        /// On read, keys with no matching property land here: for example
        /// {"update":true,"mode":"x"} gives Update true and an entry "mode". On write, the entries
        /// are emitted as sibling keys of the object.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get; set; }

        /// <summary>
        /// A null list is left out of the JSON, while an empty list is written as [].
        /// </summary>
        [JsonProperty("glossaryIds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> GlossaryIds { get; set; }
    }
}
