using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets FilterField
    /// </summary>
    public class FilterField
    {
        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        /// <summary>
        /// Gets or Sets Values
        /// </summary>
        [JsonProperty("values", NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Values { get; set; }
    }
}
