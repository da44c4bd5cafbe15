using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// Defines termbase search settings.
    /// </summary>
    public class TerminologySetting
    {
        ///<summary>
        /// Minimum term lookup score.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "minScore")]
        public int? MinScore { get; set; }

        ///<summary>
        /// If allowed, overlapping terms will be included in the response. Otherwise, only the shortest terms are included.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "allowOverlappingTerms")]
        public bool? AllowOverlappingTerms { get; set; }

        ///<summary>
        /// Indicates where to stop looking for terms.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "termsRepetitionThreshold")]
        public int? TermsRepetitionThreshold { get; set; }

        ///<summary>
        /// If true, terms without translations are returned.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "includeTermsWithoutTranslation")]
        public bool? IncludeTermsWithoutTranslation { get; set; }

        ///<summary>
        /// Defines what search strategy is applied.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "lookupType")]
        public TerminologySettingLookupType? LookupType { get; set; }

        ///<summary>
        /// Indicates the percentage of search terms that need to be matched to include terms in the results.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "minimumShouldMatch")]
        public int? MinimumShouldMatch { get; set; }

        ///<summary>
        /// Indicates the maximum number of words apart in a term and still be recognized.<br />
        /// For example if (slop = 2) hello world matches world is precious hello.<br />
        /// The maximum slop that is supported is 10.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "slop")]
        public int? Slop { get; set; }

        ///<summary>
        /// Indicates whether to return two-letter terms.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "recognizeTwoLetterTerms")]
        public bool? RecognizeTwoLetterTerms { get; set; }

        ///<summary>
        /// Indicates how many searches do you want to try before giving up.<br/>
        /// Note! This parameter overrides the searchOrder settings.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "searchDepth")]
        public int? SearchDepth { get; set; }

        ///<summary>
        /// Defines the search order in the next order: whole, parts, words.
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "searchOrder")]
        public TerminologySettingSearchOrder? SearchOrder { get; set; }

        ///<summary>
        /// Used for setting up a pre-translation connection setting.<br/>
        /// Not all setting have parity to the Search API.<br/>
        /// They are intended to be used by Pre-translation connection.<br/>
        /// contextMatch: boolean<br/>
        /// timelimit: number<br/>
        /// diagnostics: boolean<br/>
        /// allowDBTagsWithPlaceholder: boolean
        ///</summary>
        [JsonProperty(Required = Required.Default, NullValueHandling = NullValueHandling.Ignore, PropertyName = "other")]
        public object Other { get; set; }
    }
}
