/*
 * One source-to-target language direction, used in the LanguagePairs list of a ProvidedServiceTo.
 * Either side may be null, since null fields are left out of the JSON.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    public class LanguageDirectionTo
    {
        /// <summary>
        /// The source language.
        /// </summary>
        [JsonProperty(PropertyName = "sourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceLanguage { get; set; }

        /// <summary>
        /// The target language.
        /// </summary>
        [JsonProperty(PropertyName = "targetLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TargetLanguage { get; set; }

    }
}
