/*
 * Version-one translation reply: the language pair and the Translation items returned. Either
 * member stays null when the JSON omits it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class TranslationResponse
    {
        [JsonProperty("languagePair", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LanguagePair LanguagePair { get; set; }

        [JsonProperty("translations", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<Translation> Translations { get; set; }
    }
}
