/*
 * Score details for a translation: applied penalties, an integer match value, a text context match
 * level and whether the target segment differs.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class TranslationStatistics
    {
        public TranslationStatisticsScore Score { get; set; }
    }

    public class TranslationStatisticsScore
    {
        public List<AppliedPenalty> AppliedPenalties { get; set; }
        public int Match { get; set; }
        public TranslationTextContextMatch TextContextMatch { get; set; }
        public bool TargetSegmentDiffers { get; set; }
    }
    /// <summary>
    /// Serialized by name, so SourceTargetMatch is written as "SourceTargetMatch", not the integer
    /// 2.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TranslationTextContextMatch
    {
        NoMatch,
        SourceMatch,
        SourceTargetMatch,
        PrecedingAndFollowingSourceMatch
    }
}
