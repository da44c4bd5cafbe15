using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Pricing.QueryParameters
{
    /// <summary>
    /// Paging and filter options for listing quotes.
    /// </summary>
    public class QuotesQueryParameters
    {
        public int? Top { get; set; }
        public int? Skip { get; set; }
        public string Location { get; set; }
        public string Fields { get; set; }
        public string SortField { get; set; }
        public string SortOrder { get; set; }

        /// <summary>
        /// Maps parameters to url placeholder, allows custom serialization
        /// </summary>
        public Dictionary<string, object> UrlParamMapping => new Dictionary<string, object>()
        {
            { "top", Top },
            { "skip", Skip },
            { "location", Location },
            { "fields", Fields },
            { "sortField", SortField },
            { "sortOrder", SortOrder },
        };
    }
}
