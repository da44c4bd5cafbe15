/*
 * Returns a single string under translationToken.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Mtproxy.To
{
    public class MTTranslationResponse
    {
        [JsonProperty(PropertyName = "translationToken")]
        public string TranslationToken { get; set; }
    }
}
