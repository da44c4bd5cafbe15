/*
 * Forms the top-level body of a translation call: the content to translate, the language pair, and
 * a TranslationDefinition with resources and settings. Each member is optional and is left out of
 * the serialized JSON when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class TranslationRequest 
    {
        [JsonProperty("content", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Content Content { get; set; }

        [JsonProperty("definition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TranslationDefinition Definition { get; set; }

        [JsonProperty("languagePair", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LanguagePair LanguagePair { get; set; }
    }
}
