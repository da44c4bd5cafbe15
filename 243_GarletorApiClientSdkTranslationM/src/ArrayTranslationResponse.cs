/*
 * Reply of the legacy list-translation calls: the translated strings, the language codes,
 * character and word counts, and a partial-translation flag. Every member is nullable, so a field
 * missing from the server's JSON stays null instead of reading as zero or false.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class ArrayTranslationResponse
    {
        [JsonProperty("charCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? CharCount { get; set; }

        [JsonProperty("from", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string From { get; set; }

        /// <summary>
        /// As a nullable bool, null here means no value was received, which is distinct from an
        /// explicit false.
        /// </summary>
        [JsonProperty("partialTranslation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? PartialTranslation { get; set; }

        [JsonProperty("to", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string To { get; set; }

        [JsonProperty("translations", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Translations { get; set; }

        [JsonProperty("wordCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public long? WordCount { get; set; }
    }
}
