using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    /// <summary>
    /// Metadata sent with an uploaded BCM document: the version it was downloaded as and the latest version.
    /// </summary>
    public class BcmMetaData
    {
        [JsonProperty("currentMetadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BcmDocumentMetadataBase CurrentMetadata { get; set; }

        [JsonProperty("latestMetadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BcmDocumentMetadataExpanded LatestMetadata { get; set; }
    }
}
