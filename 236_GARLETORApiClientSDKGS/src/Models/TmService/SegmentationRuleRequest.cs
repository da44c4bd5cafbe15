using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// One break rule; Exceptions are contexts in which the rule is not applied.
    /// </summary>
    public class SegmentationRuleRequest
    {
        public string Description { get; set; }
        public string PrecedingPattern { get; set; }
        public string FollowingPattern { get; set; }
        public List<SegmentationContextRequest> Exceptions { get; set; }
    }
}
