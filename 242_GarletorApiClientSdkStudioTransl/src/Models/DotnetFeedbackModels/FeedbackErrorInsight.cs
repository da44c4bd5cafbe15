/*
 * Error entry of UpdateFeedbackResponse.ErrorInsights, holding a name, code and value as strings.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetFeedbackModels
{
    public class FeedbackErrorInsight
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public string Value { get; set; }
    }
}
