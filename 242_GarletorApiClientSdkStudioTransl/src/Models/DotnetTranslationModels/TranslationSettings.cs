/*
 * Translation options: filters, a hard filter, a result cap, a minimum score, penalties, context,
 * subsegment settings, track-changes handling and a fuzzy-search flag, followed by three enums
 * that serialize by name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class TranslationSettings
    {
        public IEnumerable<Filter> Filters { get; set; }
        public HardFilter HardFilter { get; set; }
        /// <summary>
        /// Stays 5 when the caller does not set it or the JSON omits it; MinScore likewise stays 0.
        /// </summary>
        public int MaxResults { get; set; } = 5;
        public int MinScore { get; set; }
        public IEnumerable<Penalty> Penalties { get; set; }
        public Context Context { get; set; }
        public SubsegmentSettings SubsegmentSettings { get; set; }
        public string TrackChangesHandling { get; set; }
        /// <summary>
        /// False unless set.
        /// </summary>
        public bool SearchForFuzzyWhenExactMatch { get; set; }
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum OriginType
    {
        Plain,
        AutoLearned,
        Subsegment
    }

    /// <summary>
    /// Written by member name, so renaming a penalty changes the serialized value.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PenaltyType
    {
        MemoryTagsDeleted,
        TagMismatch,
        MultipleTranslations,
        AutoLocalization,
        TextReplacement,
        Alignment,
        TargetSegmentMismatch,
        FilterPenalty,
        ProviderPenalty,
        CharacterWidthDifference,
        Draft,
        Translated,
        RejectedTranslation,
        ApprovedTranslation,
        RejectedSignOff,
        ApprovedSignOff,
        NotTranslated
    }
}
