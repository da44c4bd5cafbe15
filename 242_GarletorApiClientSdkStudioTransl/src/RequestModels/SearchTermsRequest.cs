using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.RequestModels
{
    /// <summary>
    /// Either TermIds, or TermbaseIds with language ids and SearchText, must be given; TermIds
    /// takes precedence over the other query options.
    /// </summary>
    public class SearchTermsRequest
    {
        /// <summary>
        /// Array of termbase Ids to be searched - required
        /// If termIds are specified, termbaseIds are optional
        /// </summary>
        public List<string> TermbaseIds { get; set; }

        /// <summary>
        /// Source language id - required
        /// </summary>
        public string SourceLanguageId { get; set; }

        /// <summary>
        /// Target language ids - required
        /// </summary>
        public List<string> TargetLanguageIds { get; set; }

        /// <summary>
        /// The start index of the termbases collection to return data. For example, if you want to retrieve data starting from the 15th
        /// record set this value to 14 - we start from 0 index. Default value is 0.
        /// You should use this, in combination with the PageSize, to achieve pagination behaviour
        /// </summary>
        public int StartIndex { get; set; }

        /// <summary>
        /// The maximum count of terms that will be returned. Default value is 20, maximum value 100.
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// The text that should be searched -required unless TermIds are specified
        /// </summary>
        public string SearchText { get; set; }

        /// <summary>
        /// Type of search, default value is "Contains"
        /// </summary>
        public SearchType SearchType { get; set; }

        /// <summary>
        /// From date filter - yyyy-MM-dd HH:mm. UTC value
        /// </summary>
        public string FromDate { get; set; }

        /// <summary>
        /// To date filter - yyyy-MM-dd HH:mm. UTC value
        /// </summary>
        public string ToDate { get; set; }

        /// <summary>
        /// The field on which sorting should be applied. SortOrder is also mandatory in this case
        /// </summary>
        public string SortField { get; set; }

        /// <summary>
        /// The sorting order. Asc or Desc. SortField is also mandatory in this case
        /// </summary>
        public string SortOrder { get; set; }

        /// <summary>
        /// If a filter Id is specified, the search will be performed on the results returned by the filter 
        /// </summary>
        public string FilterId { get; set; }

        /// <summary>
        /// List of criteria for the search
        /// </summary>
        public Criteria CriteriaRequest { get; set; }

        /// <summary>
        /// Set to true if you want to also retrieve target terms. Default value is true
        /// </summary>
        public bool RetrieveAlsoTargetTerms { get; set; }

        /// <summary>
        /// Array of term Ids to be retrieved - will override query options above
        /// If termIds are specified, termbaseIds, sourceLanguageId and target LanguageIds are optional
        /// </summary>
        public List<string> TermIds { get; set; }
    }
}
