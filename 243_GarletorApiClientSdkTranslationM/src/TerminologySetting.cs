/*
 * Holds terminology lookup options that Newtonsoft.Json maps to and from JSON. Every property is
 * nullable and marked to be ignored when null, so only the options a caller sets are written out.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    public class TerminologySetting
    {
        /// <summary>
        /// Unset means the "minScore" key is left out entirely, while an explicit 0 is still
        /// written.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("minScore", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MinScore { get; set; }

        [Newtonsoft.Json.JsonProperty("allowOverlappingTerms", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? AllowOverlappingTerms { get; set; }

        [Newtonsoft.Json.JsonProperty("termsRepetitionThreshold", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? TermsRepetitionThreshold { get; set; }

        [Newtonsoft.Json.JsonProperty("includeTermsWithoutTranslation", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IncludeTermsWithoutTranslation { get; set; }

        /// <summary>
        /// StringEnumConverter writes the enum member's name rather than its number, and reading a
        /// name that matches no member fails deserialization.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("lookupType", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TerminologySettingLookupType? LookupType { get; set; }

        [Newtonsoft.Json.JsonProperty("minimumShouldMatch", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MinimumShouldMatch { get; set; }

        [Newtonsoft.Json.JsonProperty("slop", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Slop { get; set; }

        [Newtonsoft.Json.JsonProperty("recognizeTwoLetterTerms", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? RecognizeTwoLetterTerms { get; set; }

        [Newtonsoft.Json.JsonProperty("searchDepth", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SearchDepth { get; set; }

        /// <summary>
        /// Uses the same name-based enum mapping as LookupType.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("searchOrder", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TerminologySettingSearchOrder? SearchOrder { get; set; }

        /// <summary>
        /// Typed as object, so any JSON value is accepted when read and kept as a Newtonsoft token
        /// or primitive instead of a typed model.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("other", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public object Other { get; set; }

    }
}
