/*
 * Names a file by fileId, with a language pair and an encoding, instead of carrying inline text.
 * It does not inherit GenericTranslationRequest, so it has no domain or termbase keys.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Mtproxy.To
{
    public class MTTranslationRequest
    {
        [JsonProperty(PropertyName = "fileId")]
        public string FileId { get; set; }

        [JsonProperty(PropertyName = "from")]
        public string From { get; set; }

        [JsonProperty(PropertyName = "to")]
        public string To { get; set; }

        [JsonProperty(PropertyName = "encoding")]
        public string Encoding { get; set; }
    }
}
