/*
 * Describes one termbase attribute, with an explicit camelCase JSON name on every property;
 * TermbaseTemplate lists these as its fields.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology
{
    public class BasicAttribute
    {
        [JsonProperty (PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty (PropertyName = "termbaseAttributeId")]
        public string TermbaseAttributeId { get; set; }

        [JsonProperty (PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty (PropertyName = "value")]
        public string Value { get; set; }

        [JsonProperty (PropertyName = "type")]
        public string Type { get; set; }

        /// <summary>
        /// Stays null unless the JSON supplies pick list values.
        /// </summary>
        [JsonProperty (PropertyName = "pickListValues")]
        public IList<string> PickListValues { get; set; }

        /// <summary>
        /// Mandatory is typed as a string, while the multiple-values flag below is a bool.
        /// </summary>
        [JsonProperty (PropertyName = "mandatory")]
        public string Mandatory { get; set; }

        /// <summary>
        /// The C# name Multiple differs from its JSON name allowMultipleValues, so search for the
        /// JSON name when tracing payloads.
        /// </summary>
        [JsonProperty (PropertyName = "allowMultipleValues")]
        public bool Multiple { get; set; }

        [JsonProperty (PropertyName = "level")]
        public string Level { get; set; }
    }
}
