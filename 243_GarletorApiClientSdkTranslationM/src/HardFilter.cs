using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets HardFilter
    /// </summary>
    public class HardFilter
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
    }
}
