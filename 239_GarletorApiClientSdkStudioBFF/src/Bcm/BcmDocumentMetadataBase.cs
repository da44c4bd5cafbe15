using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    /// <summary>
    /// Version and origin of a BCM document stored by the service.
    /// </summary>
    public class BcmDocumentMetadataBase
    {
        [JsonProperty("version", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Version { get; set; }

        [JsonProperty("origin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Origin { get; set; }
    }
}
