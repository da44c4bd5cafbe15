namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.SegmentationRules
{
    /// <summary>
    /// An exception of a segmentation rule: the patterns around a break where the rule does not
    /// break, in which context.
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
