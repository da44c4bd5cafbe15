/*
 * Limits a concordance search by minimum score, result cap, filters, a hard filter and penalties.
 * IncludeTokens starts as true unless a caller clears it.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System.Collections.Generic;

    public class RestConcordanceSearchSettings
    {
        public int MinScore { get; set; }
        public int MaxResults { get; set; }
        public List<RestFilter> Filters { get; set; }
        public RestFilterExpression HardFilter { get; set; }
        public List<RestPenalty> Penalties { get; set; }
        public bool IncludeTokens { get; set; } = true;
    }
}
