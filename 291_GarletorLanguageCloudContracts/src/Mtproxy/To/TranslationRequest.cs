/*
 * Adds a single text string to the shared translation request fields.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Mtproxy.To
{
    public class TranslationRequest : GenericTranslationRequest
    {
        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }
    }
}
