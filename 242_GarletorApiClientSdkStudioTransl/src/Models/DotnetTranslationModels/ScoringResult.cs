/*
 * Collects the penalties applied to a result together with the integer Match value, a text context
 * match string and a flag for a differing target segment.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class ScoringResult
    {
        public IEnumerable<AppliedPenalty> AppliedPenalties { get; set; }

        public int Match { get; set; }

        public string TextContextMatch { get; set; }

        public bool TargetSegmentDiffers { get; set; }
    }
}
