/*
 * Defines one termbase attribute: where it attaches, its data type, and whether it is system or
 * user defined. It also carries picklist values and flags for multiple values, custom values and
 * mandatory use. Sub-definitions nest under "attributes". The three enum properties pass through
 * JsonEnumConverter, so JSON uses the JsonEnum strings, though member names also read back through
 * the converter's fallback.
 */
using Newtonsoft.Json;
using Garletor.MultiTerm.Core.JsonProcessor.Serialization;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.MultiTerm.Core.JsonProcessor
{
    public class TermbaseFieldModel
    {
        /// <summary>
        /// JSON names are termEntry, langSet and term; matching ignores case, so "TERM" reads as
        /// Term.
        /// </summary>
        public enum EFieldLevel
        {
            [JsonEnum("termEntry")]
            Entry,
            [JsonEnum("langSet")]
            Languge,
            [JsonEnum("term")]
            Term
        }

        public enum EFieldType
        {
            [JsonEnum("SYSTEM")]
            System,
            [JsonEnum("USER_DEFINED")]
            Custom,
        }

        /// <summary>
        /// A JSON "text" reads as Text by case-insensitive match, and "Date" reads as Date through
        /// the member-name fallback although its JsonEnum name is "DATETIME".
        /// </summary>
        public enum EDataType
        {
            [JsonEnum("TEXT")]
            Text,
            [JsonEnum("PICKLIST")]
            PickList,
            [JsonEnum("MULTIMEDIA")]
            MultiMedia,
            [JsonEnum("BOOL")]
            Bool,
            [JsonEnum("INT")]
            Integer,
            [JsonEnum("DATETIME")]
            Date,
        }

        [JsonProperty("allowMultipleValues")]
        public bool AllowMultipleValues { get; set; }

        /// <summary>
        /// Bound independently of DataType; nothing in this class ties the list to PickList or to
        /// AllowCustomValues.
        /// </summary>
        [JsonProperty("pickListValues")]
        public IEnumerable<string> PickListValues { get; set; }

        [JsonProperty("level")]
        [JsonConverter(typeof(JsonEnumConverter<EFieldLevel>))]
        public EFieldLevel Level { get; set; }

        [JsonProperty("dataType")]
        [JsonConverter(typeof(JsonEnumConverter<EDataType>))]
        public EDataType DataType { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("type")]
        [JsonConverter(typeof(JsonEnumConverter<EFieldType>))]
        public EFieldType Type { get; set; }

        [JsonProperty("mandatory")]
        public bool Mandatory { get; set; }

        [JsonProperty("allowCustomValues")]
        public bool AllowCustomValues { get; set; }

        /// <summary>
        /// Same recursive shape as TermbaseDefinitionModel.Fields, so definitions can nest to any
        /// depth.
        /// </summary>
        [JsonProperty("attributes")]
        public IEnumerable<TermbaseFieldModel> Fields { get; set; }
    }
}
