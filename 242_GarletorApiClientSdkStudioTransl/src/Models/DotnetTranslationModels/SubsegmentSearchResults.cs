/*
 * One subsegment hit, listed in TranslationInsights.SubsegmentSearchResults: the translation pair
 * and matched fragment, the match kind, a double confidence, a ScoringResult and string metadata.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Garletor.Core.Bcm.BcmModel;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class SubsegmentSearchResults
    {
        public Fragment TranslationPair { get; set; }
        public Fragment Match { get; set; }
        public MatchType MatchType { get; set; }
        public double Confidence { get; set; }
        public ScoringResult Score { get; set; }
        public Dictionary<string, string> Metadata { get; set; }
    }

    /// <summary>
    /// Serialized by name, so JSON carries "Baseline" or "Full" rather than 0 or 1.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum MatchType
    {
        Baseline,
        Full
    }
}
