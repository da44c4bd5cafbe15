/*
 * Adds one translated string to the counts and language pair of TranslationResponse.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Mtproxy.To
{
    public class SingleTranslationResponse : TranslationResponse
    {
        [JsonProperty("translation")]
        public string Translation { get; set; }
    }
}
