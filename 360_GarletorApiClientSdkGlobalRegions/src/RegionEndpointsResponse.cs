using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.GlobalRegions
{
    /// <summary>
    /// The addresses of a region's services: its API, its web UI and its notifications.
    /// </summary>
    public class RegionEndpointsResponse
    {
        [JsonProperty("apiEndpoint", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ApiEndpoint { get; set; }

        [JsonProperty("uiEndpoint", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UiEndpoint { get; set; }

        [JsonProperty("studioNotificationEndpoint", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string StudioNotificationEndpoint { get; set; }
    }
}
