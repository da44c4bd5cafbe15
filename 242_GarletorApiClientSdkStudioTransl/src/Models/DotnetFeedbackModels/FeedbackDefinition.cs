/*
 * Extends BaseDefinition with a sequence of FeedbackResource entries and one FeedbackSettings
 * object; UpdateFeedbackRequest carries it as Definition.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetFeedbackModels
{
    public class FeedbackDefinition : BaseDefinition
    {
        public IEnumerable<FeedbackResource> Resources { get; set; }
        public FeedbackSettings Settings { get; set; }
    }
}
