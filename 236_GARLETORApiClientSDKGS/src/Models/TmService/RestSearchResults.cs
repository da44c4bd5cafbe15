/*
 * Response to a search: the source document with its placeables, word counts and hash, the hits in
 * Results, the sort specification, a count, and a flag for multiple translations.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System.Collections.Generic;
    using Garletor.Core.Bcm.BcmModel;

    public class RestSearchResults
    {
        public Document SourceDocument { get; set; }
        public List<RestPlaceable> DocumentPlaceables { get; set; }
        public bool MultipleTranslations { get; set; }
        public RestWordCounts SourceWordCounts { get; set; }
        public List<RestSearchResult> Results { get; set; }
        public RestSortSpecification SortOrder { get; set; }
        public long SourceHash { get; set; }
        public int Count { get; set; }
    }
}
