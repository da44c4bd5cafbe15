/*
 * Shows how a match was scored: the base score, applied penalties, edit distance and Match value.
 * It also carries flags for exact and structure-context matches, tag mismatch, deleted memory tags
 * and a differing target. It counts resolved placeables, text replacements and placeable format
 * changes, and lists the matching concordance ranges.
 */
namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    using System.Collections.Generic;

    public class RestScoringResult
    {
        public List<RestAppliedPenalty> AppliedPenalties { get; set; }
        public int BaseScore { get; set; }
        public RestEditDistance EditDistance { get; set; }
        public int Match { get; set; }
        public bool IsExactMatch { get; set; }
        public bool IsStructureContextMatch { get; set; }
        public List<RestSegmentRange> MatchingConcordanceRanges { get; set; }
        public bool MemoryTagsDeleted { get; set; }
        public int ResolvedPlaceables { get; set; }
        public bool TagMismatch { get; set; }
        public bool TargetSegmentDiffers { get; set; }
        public string TextContextMatch { get; set; }
        public int TextReplacements { get; set; }
        public int PlaceableFormatChanges { get; set; }
    }
}
