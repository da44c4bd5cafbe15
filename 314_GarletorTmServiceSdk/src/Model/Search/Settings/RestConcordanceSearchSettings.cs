/*
 * Settings for a concordance search. IncludeTokens starts as true, while the score and result
 * limits start at 0 unless set.
 */
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model.Search.Settings
{
    public class RestConcordanceSearchSettings
    {
        public int MinScore { get; set; }
        public int MaxResults { get; set; }
        public List<RestFilter> Filters { get; set; }
        public bool IncludeTokens { get; set; } = true;
        public RestFilterExpression HardFilter { get; set; }
        public List<RestPenalty> Penalties { get; set; }
    }
}
