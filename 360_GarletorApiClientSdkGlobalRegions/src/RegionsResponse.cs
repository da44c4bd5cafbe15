using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.GlobalRegions
{
    /// <summary>
    /// The regions the global service lists.
    /// </summary>
    public class RegionsResponse
    {
        [JsonProperty("regions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<RegionResponse> Regions { get; set; }
    }
}
