using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    /// <summary>
    /// Document metadata with the time stamp of the version.
    /// </summary>
    public class BcmDocumentMetadataExpanded : BcmDocumentMetadataBase
    {
        [JsonProperty("timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime Timestamp { get; set; }
    }
}
