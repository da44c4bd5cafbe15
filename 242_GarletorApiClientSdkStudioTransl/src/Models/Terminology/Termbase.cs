/*
 * Summary termbase record. The first five properties have explicit lowercase JSON names and are
 * omitted when null, while the last three fall back to Newtonsoft.Json defaults.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology
{
    public class Termbase
    {
        [JsonProperty("copyright", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Copyright { get; set; }

        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("languages", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Languages { get; set; }

        /// <summary>
        /// Without JsonProperty, these three use their C# names as JSON keys, which Newtonsoft
        /// matches case-insensitively on read. Null values are written rather than omitted.
        /// </summary>
        public ICollection<string> Permissions { get; set; }
        public string Location { get; set; }
        public string AccountId { get; set; }
    }
}
