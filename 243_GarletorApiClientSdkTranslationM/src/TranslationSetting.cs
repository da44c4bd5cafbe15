/*
 * Holds translation options reached through TranslationRequestSetting.Translation. These are flags
 * for sublanguage matching, error-rate and trust-score computation, tokens and alignment data,
 * along with filters, penalties, a hard filter, result limits, and context, sort, search-mode,
 * subsegment and auto-localization settings. Every member is optional, and null members are left
 * out of the JSON. The server therefore sees only what the caller sets, plus the two initialized
 * defaults below.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class TranslationSetting 
    {
        [JsonProperty("checkMatchingSublanguages", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? CheckMatchingSublanguages { get; set; }

        [JsonProperty("computeTranslationErrorRate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ComputeTranslationErrorRate { get; set; }

        [JsonProperty("computeTrustScore", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ComputeTrustScore { get; set; }

        [JsonProperty("filters", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<Filter> Filters { get; set; }

        [JsonProperty("hardFilter", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public HardFilter HardFilter { get; set; }

        /// <summary>
        /// Initialized to false, so "isSubsegment": false is sent unless the caller sets it to true
        /// or null. A missing key on read also leaves it false.
        /// </summary>
        [JsonProperty("isSubsegment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsSubsegment { get; set; } = false;

        /// <summary>
        /// Both limits are int? so that null means the key is not sent, rather than zero. No range
        /// is checked here.
        /// </summary>
        [JsonProperty("maxResults", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MaxResults { get; set; }

        [JsonProperty("minScore", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MinScore { get; set; }

        [JsonProperty("penalties", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<Penalty> Penalties { get; set; }

        /// <summary>
        /// Starts at Lite and is written as the enum member's name by StringEnumConverter. Setting
        /// it to null removes the key.
        /// </summary>
        [JsonProperty("tmResponseType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TranslationSettingTmResponseType? TmResponseType { get; set; } = TranslationSettingTmResponseType.Lite;

        /// <summary>
        /// The JSON key is the full text, including the parenthesised prefix and the space. Only a
        /// JSON member with exactly that name maps to this property.
        /// </summary>
        [JsonProperty("(deprecated) isTargetConcordanceSearch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? _isTargetConcordanceSearch { get; set; }

        [JsonProperty("context", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Context Context { get; set; }

        [JsonProperty("subsegmentSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public SubsegmentTranslationSettings SubsegmentSettings { get; set; }

        /// <summary>
        /// A plain string rather than an enum, so any value passes through as given.
        /// </summary>
        [JsonProperty("trackChangesHandling", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TrackChangesHandling { get; set; }

        [JsonProperty("advancedTokenizationLegacyScoring", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? AdvancedTokenizationLegacyScoring { get; set; }

        [JsonProperty("includeTokens", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IncludeTokens { get; set; }

        [JsonProperty("includeAlignmentData", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IncludeAlignmentData { get; set; }

        [JsonProperty("sortSpecification", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public SortSpecification SortSpecification { get; set; }

        /// <summary>
        /// Has no initializer, unlike TmResponseType, so the key is omitted until a value is set.
        /// </summary>
        [JsonProperty("searchMode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TranslationSettingSearchMode? SearchMode { get; set; }

        [JsonProperty("autoLocalizationSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AutoLocalizationSettings AutoLocalizationSettings { get; set; }
    }
}
