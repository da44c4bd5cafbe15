/*
 * Holds the punctuation checks of the QA checker, mostly as pairs of a check flag and a matching
 * Severity, plus a few extra flags and one string of characters. The bool properties are value
 * types, so NullValueHandling.Ignore never drops them on write, and a missing or null key on read
 * leaves them false.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class PunctuationSettings
    {
        [JsonProperty("checkBracketsSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity CheckBracketsSeverity { get; set; }

        [JsonProperty("checkBrackets", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckBrackets { get; set; }

        [JsonProperty("checkGlobalCapsSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity CheckGlobalCapsSeverity { get; set; }

        [JsonProperty("checkGlobalCaps", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckGlobalCaps { get; set; }

        [JsonProperty("checkInitialCaps", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckInitialCaps { get; set; }

        [JsonProperty("checkInitialCapsSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity CheckInitialCapsSeverity { get; set; }

        /// <summary>
        /// The severity key is shortened to "checkSpanishPuncSeverity" while the flag is
        /// "checkSpanishPunctuation". Both keys must stay exactly as written to match the payload.
        /// </summary>
        [JsonProperty("checkSpanishPuncSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity CheckSpanishPuncSeverity { get; set; }

        [JsonProperty("checkSpanishPunctuation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckSpanishPunctuation { get; set; }

        /// <summary>
        /// The severity key is singular ("checkMultipleDotSeverity") while the flag is plural
        /// ("checkMultipleDots"). The multiple-space pair below follows the same pattern.
        /// </summary>
        [JsonProperty("checkMultipleDotSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity CheckMultipleDotSeverity { get; set; }

        [JsonProperty("checkMultipleDots", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckMultipleDots { get; set; }

        /// <summary>
        /// Has no severity of its own, unlike the check flags around it.
        /// </summary>
        [JsonProperty("ignoreThreeDots", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IgnoreThreeDots { get; set; }

        [JsonProperty("checkMultipleSpaceSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity CheckMultipleSpaceSeverity { get; set; }

        [JsonProperty("checkMultipleSpaces", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckMultipleSpaces { get; set; }

        [JsonProperty("checkExtraEndSpaceSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity CheckExtraEndSpaceSeverity { get; set; }

        [JsonProperty("checkExtraEndSpace", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckExtraEndSpace { get; set; }

        /// <summary>
        /// Here the flag comes before its severity, and the severity key shortens Differences to
        /// Diff.
        /// </summary>
        [JsonProperty("checkPunctuationDifferences", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckPunctuationDifferences { get; set; }

        [JsonProperty("checkPunctuationDiffSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity CheckPunctuationDiffSeverity { get; set; }

        [JsonProperty("checkPunctuationSpace", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckPunctuationSpace { get; set; }

        /// <summary>
        /// A second flag in the punctuation-space group. The group has only one severity,
        /// CheckPunctuationSpaceSeverity.
        /// </summary>
        [JsonProperty("checkPunctuationSpacesFrench", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckPunctuationSpacesFrench { get; set; }

        [JsonProperty("checkPunctuationSpaceSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity CheckPunctuationSpaceSeverity { get; set; }

        /// <summary>
        /// The only string in the class. Unlike the bools, it is omitted from output when null and
        /// stays null when the key is absent.
        /// </summary>
        [JsonProperty("punctuationSpaceCharsValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PunctuationSpaceCharsValue { get; set; }
    }
}
