/*
 * Body pairing a Bcm Fragment as Content with its FeedbackDefinition; AddOrUpdateTusV2Async takes
 * it.
 */
using Garletor.Core.Bcm.BcmModel;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetFeedbackModels
{
    public class UpdateFeedbackRequest
    {
        public Fragment Content { get; set; }
        public FeedbackDefinition Definition { get; set; }
    }
}
