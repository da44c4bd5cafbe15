/*
 * Newtonsoft.Json shapes for termbase data: a list of detailed termbases, a named field value, a
 * termbase attribute definition and a basic language record. Each property binds to the JSON key
 * given in its attribute, so renaming a C# property leaves the wire format unchanged.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology
{
    public class FindTermbasesResponse
    {
        [JsonProperty(PropertyName = "termbases")]
        public List<TermbaseResponseV2> Termbases { get; set; }
    }

  
    public class Field
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        /// <summary>
        /// This key is capitalised, unlike the camel-case keys elsewhere, so the JSON must spell it
        /// exactly this way.
        /// </summary>
        [JsonProperty(PropertyName = "AttributeLevel")]
        public AttributeLevel Level { get; set; }
    }

    public class TermbaseAttribute
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "type")] // Text, PickList
        public string Type { get; set; }

        [JsonProperty(PropertyName = "pickListValues")]
        public IList<string> PickListValues { get; set; }

        /// <summary>
        /// Kept as a string rather than a bool, so three-way values such as NotApplicable survive
        /// deserialisation.
        /// </summary>
        [JsonProperty(PropertyName = "mandatory")] // True(termbase or no, entry), False, NotApplicable(termbase-TermLevel)
        public string Mandatory { get; set; }

        [JsonProperty(PropertyName = "allowMultipleValues")]
        public bool Multiple { get; set; }

        /// <summary>
        /// Binds the same AttributeLevel type as Field.Level, but from the lower-case "level" key.
        /// </summary>
        [JsonProperty(PropertyName = "level")] // TermbaseLevel, EntryLevel
        public AttributeLevel Level { get; set; }
    }

    public class BasicLanguage
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }
    }
}
