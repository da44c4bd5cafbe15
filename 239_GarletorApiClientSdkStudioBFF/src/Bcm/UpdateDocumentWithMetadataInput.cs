/*
 * Request body pairing a serialized document with its latest and current metadata; Newtonsoft
 * writes each property under its camel-case name and leaves null properties out of the JSON.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    public class UpdateDocumentWithMetadataInput
    {
        [JsonProperty("docJson", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DocJson { get; set; }

        [JsonProperty("latestMetadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BcmDocumentMetadataExpanded LatestMetadata { get; set; }

        [JsonProperty("currentMetadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BcmDocumentMetadataBase CurrentMetadata { get; set; }
    }
}
