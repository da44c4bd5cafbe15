/*
 * Holds the settings for a subsegment multi-search request, serialised with Newtonsoft.Json:
 * minimum score, result cap, filters, a hard filter expression, penalties and track-changes
 * handling.
 */
using System.Collections.Generic;
using Newtonsoft.Json;


namespace Garletor.TmService.Sdk.Model.Search.Settings
{
    public class RestSubsegmentMultiSearchSettings
    {
        public int MinScore { get; set; }
        public int MaxResults { get; set; }
        public List<RestFilter> Filters { get; set; }
        public RestFilterExpression HardFilter { get; set; }
        public List<RestPenalty> Penalties { get; set; }
        [JsonProperty("trackChangesHandling")]
        public string TrackChangesHandling { get; set; }
    }
}
