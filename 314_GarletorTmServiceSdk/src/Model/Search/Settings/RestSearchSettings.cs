/*
 * General search settings sent with a query. IncludeTokens starts as true, MinScore and MaxResults
 * start at 0, and the nullable legacy scoring and Mode stay null unless set. No JSON attributes
 * are set here, so serializer settings decide how null values are written.
 */
using System.Collections.Generic;

namespace Garletor.TmService.Sdk.Model.Search.Settings
{
    public class RestSearchSettings
    {
        public List<RestPenalty> Penalties { get; set; }
        public bool CheckMatchingSublanguages { get; set; }
        public RestSortSpecification SortSpecification { get; set; }
        public bool IncludeTokens { get; set; } = true;
        public int MinScore { get; set; }
        public int MaxResults { get; set; }
        public List<RestFilter> Filters { get; set; }
        public RestFilterExpression HardFilter { get; set; }
        public bool IncludeAlignmentData { get; set; }
        public RestAutoLocalizationSettings AutoLocalizationSettings { get; set; }
        public bool? AdvancedTokenizationLegacyScoring { get; set; }
        public SearchMode? Mode { get; set; }
    }
}
