/*
 * Status record for a request: request id, status code and retrieval id. All three are
 * Required.Always, so deserializing JSON that lacks any of them, or holds null for one, throws.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class TranslationStatus
    {
        [JsonProperty("requestId", Required = Required.Always)]
        public string RequestId { get; set; }

        [JsonProperty("statusCode", Required = Required.Always)]
        public string StatusCode { get; set; }

        [JsonProperty("retrievalId", Required = Required.Always)]
        public string RetrievalId { get; set; }
    }
}
