using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Segments that QA checks leave out.
    /// </summary>
    public class ExclusionSettings
    {
        [JsonProperty("excludeLockedSegments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeLockedSegments { get; set; }

        [JsonProperty("excludeExactMatches", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeExactMatches { get; set; }

        [JsonProperty("excludeContextMatches", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeContextMatches { get; set; }

        [JsonProperty("excludeRepetitions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeRepetitions { get; set; }

        [JsonProperty("excludeSegmentsWithIdenticalSourceAndTarget", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeSegmentsWithIdenticalSourceAndTarget { get; set; }
    }
}
