using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.GlobalRegions
{
    /// <summary>
    /// One region: the code accounts name it by, its display name and its endpoints.
    /// </summary>
    public class RegionResponse
    {
        [JsonProperty("regionCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RegionCode { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("endpoints", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RegionEndpointsResponse Endpoints { get; set; }
    }
}
