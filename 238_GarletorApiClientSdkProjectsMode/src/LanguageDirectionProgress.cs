/*
 * Reports word progress for one language direction.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class LanguageDirectionProgress
    {
        /// <summary>
        /// No NullValueHandling here, so a null id is written as null.
        /// </summary>
        [JsonProperty("languageDirectionId", Required = Required.Default)]
        public string LanguageDirectionId { get; set; }

        /// <summary>
        /// CompletedWords is a double while TotalWords and Progress are ints; a missing or null
        /// count reads as 0.
        /// </summary>
        [JsonProperty("completedWords", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public double CompletedWords { get; set; }

        [JsonProperty("totalWords", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int TotalWords { get; set; }

        [JsonProperty("progress", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Progress { get; set; }
    }
}
