/*
 * Nested in FeedbackInsight as OriginSystem; pairs a system id and name with a resource id and
 * name.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetFeedbackModels
{
    public class FeedbackOriginSystem
    {
        public string SystemId { get; set; }
        public string SystemName { get; set; }
        public string ResourceId { get; set; }
        public string ResourceName { get; set; }
    }  
}
