/*
 * Plain data record for one language, written to and read from JSON in a fixed property order set
 * by Order. Data contract serialization uses only the members marked DataMember, so IsNeutral,
 * Script and SupportedProducts travel only through JSON. LanguageBase builds on this record and
 * looks up the related languages from the codes it holds.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Garletor.Core.Globalization.LanguageRegistry;
using System.ComponentModel;

namespace Garletor.Core.Globalization
{
    [Serializable]
    [DataContract]
    public class LanguageData
    {
        [DataMember]
        [JsonProperty(Order = 1)]
        public virtual string LanguageCode { get; set; }

        [DataMember]
        [JsonProperty(Order = 2)]
        public string EnglishName { get; set; }

        [JsonProperty(Order = 3)]
        public bool IsNeutral { get; set; }

        [DataMember]
        [JsonProperty(Order = 4)]
        [Obsolete("Use IScriptDetails.Rtl")]
        public string Direction { get; set; }

        /// <summary>
        /// An empty string is left out when writing JSON, and a missing value reads back as null;
        /// LanguageBase treats null and empty alike.
        /// </summary>
        [DataMember]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore, Order = 5)]
        [DefaultValue("")]
        public string ParentLanguageCode { get; set; }

        [DataMember]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, Order = 6)]
        public string DefaultSpecificLanguageCode { get; set; }

        [JsonProperty(Order = 7)]
        public string Script { get; set; }

        [JsonProperty(Order = 8)]
        [JsonConverter(typeof(ProductDictionaryConverter))]
        public Dictionary<Product, List<AlternativeLanguageCode>> SupportedProducts { get; set; }

        [DataMember]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, Order = 9)]
        public string LanguageGroup { get; set; }

        /// <summary>
        /// False is left out when writing JSON.
        /// </summary>
        [DataMember]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, Order = 10)]
        [DefaultValue(false)]
        public bool IsDeprecated { get; set; }

        [DataMember]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, Order = 11)]
        public List<string> Aliases { get; set; }

        /// <summary>
        /// Codes of regional variants, resolved by LanguageBase.GetRegionalVariantsAsync. As an
        /// internal field without attributes it is skipped by JSON and data contracts but kept by
        /// binary serialization.
        /// </summary>
        internal string[] _regionalVariantCodes;

        [JsonIgnore]
        internal bool IsMachineCulture { get; set; }
    }
}
