/*
 * One sharing token with the resource id and resource account id it belongs to, read from JSON by
 * SharingConverter.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing
{
    public class SharingTokensResponse
    {
        [JsonProperty(PropertyName = "token")]
        public string Token { get; set; }

        [JsonProperty(PropertyName = "resourceId")]
        public string ResourceId { get; set; }

        [JsonProperty(PropertyName = "resourceAccountId")]
        public string ResourceAccountId { get; set; }
    }
}
