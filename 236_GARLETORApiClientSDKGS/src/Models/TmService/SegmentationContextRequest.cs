namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// A context of a segmentation rule: the patterns before and after a break point.
    /// </summary>
    public class SegmentationContextRequest
    {
        public string Description { get; set; }
        public string PrecedingPattern { get; set; }
        public string FollowingPattern { get; set; }
        public ContextType ContextType { get; set; }
        public string Requires { get; set; }
    }
}
