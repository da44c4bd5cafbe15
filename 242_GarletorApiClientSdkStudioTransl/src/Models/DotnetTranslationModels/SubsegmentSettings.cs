/*
 * Subsegment thresholds nested in TranslationSettings: minimum token and significant-token counts
 * for baseline and full matches, and match type names as strings.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class SubsegmentSettings
    {
        public int MinBaselineMatchTokens { get; set; }
        public int MinBaselineMatchSignificantTokens { get; set; }
        public int MinFullMatchTokens { get; set; }
        public int MinFullMatchSignificantTokens { get; set; }
        public IEnumerable<string> SubsegmentMatchTypes { get; set; }
    }
}
