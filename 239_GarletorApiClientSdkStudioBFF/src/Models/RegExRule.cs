/*
 * Describes one regular-expression rule: a description, source and target patterns, a
 * case-insensitivity flag and a condition string. The string members are left out of the JSON when
 * null.
 */
using Newtonsoft.Json;
using System;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class RegExRule
    {
        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        [JsonProperty("regexSource", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RegexSource { get; set; }

        [JsonProperty("regexTarget", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RegexTarget { get; set; }

        /// <summary>
        /// Marked Obsolete in favour of RuleCondition, yet still read and written under
        /// "conditions". The attribute only raises compiler warnings where code uses the property.
        /// </summary>
        [JsonProperty("conditions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [Obsolete("Use ruleCondition instead")]
        public string Conditions { get; set; }

        [JsonProperty("ignoreCase", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IgnoreCase { get; set; }

        [JsonProperty("ruleCondition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RuleCondition { get; set; }
    }
}
