/*
 * Describes an input form: the attributes and languages it offers, whether it is the full form,
 * and whether empty mandatory fields are permitted.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.MultiTerm.Core.JsonProcessor.Models
{
    public class InputModel
    {
        [JsonProperty("attributes")]
        public IEnumerable<Field> Fields { get; set; }

        [JsonProperty("isFullForm")]
        public bool IsFullForm { get; set; }

        [JsonProperty("permitEmptyMandatoryFields")]
        public bool PermitEmptyMandatoryFields { get; set; }

        [JsonProperty("languages")]
        public IEnumerable<Language> Languages { get; set; }

        /// <summary>
        /// The isReadOnly, isMandatory and allowsMultipleValues flags and the level are kept as raw
        /// strings, not parsed to bool or enum, so callers must interpret the text.
        /// </summary>
        public class Field
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("defaultValue")]
            public string DefaultValue { get; set; }

            [JsonProperty("isReadOnly")]
            public string IsReadOnly { get; set; }

            [JsonProperty("level")]
            public string Level { get; set; }

            [JsonProperty("isMandatory")]
            public string IsMandatory { get; set; }

            [JsonProperty("allowsMultipleValues")]
            public string AllowsMultipleValues { get; set; }

            /// <summary>
            /// Sub-attributes reuse this type under "attributes", so the form tree can nest to any
            /// depth.
            /// </summary>
            [JsonProperty("attributes")]
            public IEnumerable<Field> Fields { get; set; }
        }

        public class Language
        {
            [JsonProperty("name")]
            public string Name { get; set; }

            /// <summary>
            /// JSON "code" maps to Locale.
            /// </summary>
            [JsonProperty("code")]
            public string Locale { get; set; }

            [JsonProperty("isMandatory")]
            public string IsMandatory { get; set; }
        }
    }
}
