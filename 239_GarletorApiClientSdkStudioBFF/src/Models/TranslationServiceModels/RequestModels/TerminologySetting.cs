using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Translation terminology settings.</summary>
    public class TerminologySetting
    {
        /// <summary>Defines the minimal threshold for term's score. Term whose score is lower than specified value is not used for translation.</summary>
        [JsonProperty("minScore", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MinScore { get; set; }

        /// <summary>Specifies if overlapping terms are allowed (for example, "did" vs. "did not").</summary>
        [JsonProperty("allowOverlappingTerms", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? AllowOverlappingTerms { get; set; }

        /// <summary>A number threshold for repetitiveness, between 0-4 inclusive. For concepts with less than the specified value of term usage occurrences in a document, terms are marked as not found.</summary>
        [JsonProperty("termsRepetitionThreshold", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? TermsRepetitionThreshold { get; set; }

        /// <summary>Defines whether untranslated terms are to be included in the returned results.</summary>
        [JsonProperty("includeTermsWithoutTranslation", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IncludeTermsWithoutTranslation { get; set; }

        /// <summary>Specifies the search type to use when looking for terms in a given text.</summary>
        [JsonProperty("lookupType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TerminologySettingLookupType? LookupType { get; set; }

        /// <summary>Percentage of matched words required before returning a result.</summary>
        [JsonProperty("minimumShouldMatch", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MinimumShouldMatch { get; set; }

        /// <summary>Number of skipped tokens tolerated when matching a term.</summary>
        [JsonProperty("slop", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Slop { get; set; }

        /// <summary>Specifies whether terms of one or two characters are recognized.</summary>
        [JsonProperty("recognizeTwoLetterTerms", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? RecognizeTwoLetterTerms { get; set; }

        /// <summary>Threshold for the longest n-gram search.</summary>
        [JsonProperty("searchDepth", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? SearchDepth { get; set; }

        /// <summary>Defines in what order the searches should be done.</summary>
        [JsonProperty("searchOrder", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TerminologySettingSearchOrder? SearchOrder { get; set; }

        /// <summary>Additional terminology settings.</summary>
        [JsonProperty("other", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object Other { get; set; }
    }
}
