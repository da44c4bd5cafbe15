using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology.Multimedia
{
    /// <summary>
    /// An image to store in a termbase for a concept, as base64 data with its file extension.
    /// </summary>
    public class ImageModel
    {
        [JsonProperty("conceptId")]
        public int ConceptId { get; set; }

        [JsonProperty("extension")]
        public string Extension { get; set; }

        [JsonProperty("base64Data")]
        public string Base64Data { get; set; }
    }
}
