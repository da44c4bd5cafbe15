/*
 * Adds an untyped translations list to the counts and language pair of TranslationResponse.
 */
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Mtproxy.To
{
    public class ArrayTranslationResponse : TranslationResponse
    {
        [JsonProperty("translations")]
        public IList Translations { get; set; }
    }
}
