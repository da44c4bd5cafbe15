/*
 * Result of AddOrUpdateTusV2Async: a success flag plus separate sequences of insights and error
 * insights.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetFeedbackModels
{
    public class UpdateFeedbackResponse
    {
        public bool Success { get; set; }
        public IEnumerable<FeedbackInsight> Insights { get; set; }
        public IEnumerable<FeedbackErrorInsight> ErrorInsights { get; set; }
    }
}
