/*
 * Concordance search request: the search text, a flag to search target text rather than source,
 * and the search settings.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class RestConcordanceSearch
    {
        public string SearchText { get; set; }
        public bool IsTargetConcordanceSearch { get; set; }
        public RestConcordanceSearchSettings Settings { get; set; }
    }
}
