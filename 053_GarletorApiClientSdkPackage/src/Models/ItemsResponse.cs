using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Package.Models
{
    /// <summary>
    /// Items in the page.
    /// </summary>
    public class ItemsResponse
    {
        /// <summary>
        /// Gets or sets items.
        /// </summary>
        [JsonProperty(PropertyName = "items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<PackageExportResponse> Items { get; set; }

        /// <summary>
        /// Gets or sets total count.
        /// </summary>
        [JsonProperty(PropertyName = "count", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Count { get; set; }
    }
}
