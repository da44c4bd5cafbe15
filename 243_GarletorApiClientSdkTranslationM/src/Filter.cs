using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets Filter
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// Gets or Sets Expression
        /// </summary>
        [JsonProperty("expression", NullValueHandling = NullValueHandling.Ignore)]
        public string Expression { get; set; }

        /// <summary>
        /// Gets or Sets Fields
        /// </summary>
        [JsonProperty("fields", NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FilterField> Fields { get; set; }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets Penalty
        /// </summary>
        [JsonProperty("penalty", NullValueHandling = NullValueHandling.Ignore)]
        public int? Penalty { get; set; }
    }
}
