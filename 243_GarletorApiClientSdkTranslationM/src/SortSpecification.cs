using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets SortSpecification
    /// </summary>
    public class SortSpecification
    {
        /// <summary>
        /// Gets or Sets Criteria
        /// </summary>
        [JsonProperty("criteria", NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<Criteria> Criteria { get; set; }
    }
}
