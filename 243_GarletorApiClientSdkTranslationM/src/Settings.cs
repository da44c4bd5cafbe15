using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets Settings
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Gets or Sets Update
        /// </summary>
        [JsonProperty("update", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Update { get; set; }

        /// <summary>
        /// Gets or Sets Translate
        /// </summary>
        [JsonProperty("translate", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Translate { get; set; }

        /// <summary>
        /// Gets or Sets Concordance
        /// </summary>
        [JsonProperty("concordance", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Concordance { get; set; }

        /// <summary>
        /// Gets or Sets Penalty
        /// </summary>
        [JsonProperty("penalty", NullValueHandling = NullValueHandling.Ignore)]
        public int? Penalty { get; set; }

        /// <summary>
        /// Gets or Sets GlossaryIds
        /// </summary>
        [JsonProperty("glossaryIds", NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> GlossaryIds { get; set; }

        /// <summary>
        /// Gets or Sets Additional Properties
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties { get; set; } = new Dictionary<string, object>();
    }
}
