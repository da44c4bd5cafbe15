using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.SegmentationRules
{
    /// <summary>
    /// A segmentation rule: the patterns before and after a break, and its exceptions.
    /// </summary>
    public class SegmentationRuleRequest
    {
        public string Description { get; set; }

        public string PrecedingPattern { get; set; }

        public string FollowingPattern { get; set; }

        public List<SegmentationContextRequest> Exceptions { get; set; }
    }
}
