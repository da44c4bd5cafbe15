using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// TranslationSetting holds global translation settings.
    /// </summary>
    public class TranslationSetting
    {
        ///<summary>
        /// Includes all context-related settings.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "context")]
        public Context Context { get; set; }

        ///<summary>
        /// Check whether or not sublanguage(s) should be taken into account.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "checkMatchingSublanguages")]
        public bool? CheckMatchingSublanguages { get; set; }

        ///<summary>
        /// Computes the translation error rate between the translation memory and input, output when enabled <br/>
        /// via the API call or when the metadataScorers are in the JSON configuration. Default value is true. <br/>
        /// When the setting is missed, sets it to "true".<br/>
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "computeTranslationErrorRate")]
        public bool? ComputeTranslationErrorRate { get; set; }

        ///<summary>
        /// Specify whether to treat translation memory match score as trust scores which could result in a new metadata 'TrustScore' and modified match score ordering.<br/>
        /// True = treat match scores as trust scores and return a 'TrustScore' metadata and re-ordered results.<br/>
        /// False = do not treat match scores as trust scores and do not return a 'TrustScore' metadata or re-ordered results.<br/>
        /// Null = allow AI model to determine whether to treat match scores as trust scores or not- TrustScoreDetermination is True.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "computeTrustScore")]
        public bool? ComputeTrustScore { get; set; }

        ///<summary>
        /// Add an advanced Lucene filter in addition to the the one contained in the translation memory profile.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "filters")]
        public ICollection<Filter> Filters { get; set; }

        ///<summary>
        /// Hard filter criteria<br/>
        /// Example 1: { "filterType": "projectable" }<br/>
        /// Example 2: { "expression": "@changeCreator:system AND @changeCreationDate:RANGE(ics:2023-01-27T17:49:12.927947-08:00Z..ics:2023-11-25T17:42:49.897373-08:00Z)" }
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "hardFilter")]
        public HardFilterSetting HardFilter { get; set; }

        ///<summary>
        /// Sets the maximum number of translations options/matches to return.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "maxResults")]
        public int? MaxResults { get; set; }

        ///<summary>
        /// Sets the minimum match percentage score threshold to return.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "minScore")]
        public int? MinScore { get; set; }

        ///<summary>
        /// A Penalties object holding the type of penalty to be applied during the search.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "penalties")]
        public ICollection<Penalty> Penalties { get; set; }

        /// <summary>
        /// (deprecated) Should be true, if the languagepair is ignored during search - Reverse concordance search.
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "(deprecated) isTargetConcordanceSearch")]
        public bool? IsTargetConcordanceSearch { get; set; }

        ///<summary>
        /// Settings used for subsegment matching.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "subsegmentSettings")]
        public SubsegmentTranslationSettings SubsegmentSettings { get; set; }

        ///<summary>
        /// Specify how to return TM results.<br/>
        /// Fuzzy - brings all matches that are above a certain score<br/>
        /// BestPerTM - tries to bring at least one result from each TM<br/>
        /// Auto - default setting: brings all fuzzies, but limits the number of perfects<br/>
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "tmResponseType")]
        public TranslationSettingTmResponseType? TmResponseType { get; set; }

        ///<summary>
        /// Defines how tracked changes in the segment pair source and target shall be handled.<br/>
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "trackChangesHandling")]
        public string TrackChangesHandling { get; set; }

        ///<summary>
        /// Use the legacy scoring algorithm including all bonuses and penalties for the Advanced tokenization.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "advancedTokenizationLegacyScoring")]
        public bool? AdvancedTokenizationLegacyScoring { get; set; }

        ///<summary>
        /// Include term and word tokens in the analysis, and calculate the TM match scores including these token scores.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "includeTokens")]
        public bool? IncludeTokens { get; set; }

        ///<summary>
        /// Include InputSourceMap and TargetSourceMap data in the matching results.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "includeAlignmentData")]
        public bool? IncludeAlignmentData { get; set; }

        /// <summary>
        /// Sort Specification. Contains a list of sort elements that describe how the data should be sorted.
        /// Only numeric fields are supported.<br/>
        /// Any Tm field whose Type is 'number' or 'date' will be acceptable as the path value in the sortSpecification.<br/>
        /// For example:<br/>
        /// Example 1: [ {"path": "createdAt", "ascending": true},{"path": "_score"} ].<br/>
        /// Example 2: [ {"path": "customField", "ascending": true},{"path": "_score"} ].
        /// </summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "sortSpecification")]
        public SortSpecification SortSpecification { get; set; }

        ///<summary>
        /// Search mode. Bilingual is default.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "searchMode")]
        public TranslationSettingSearchMode? SearchMode { get; set; }

        ///<summary>
        /// Used for subsegment search. Any setting(s) required to return the correct search results for a subsegment search.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "isSubsegment")]
        public bool? IsSubsegment { get; set; } = false;

        ///<summary>
        /// Used for Pre-translation only. Other settings that are not currently supported by Garletor TM such as Smart formatting.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "autoLocalizationSettings")]
        public AutoLocalizationSettings AutoLocalizationSettings { get; set; }
    }
}
