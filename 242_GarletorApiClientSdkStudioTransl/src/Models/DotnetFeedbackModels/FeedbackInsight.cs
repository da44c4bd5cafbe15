/*
 * One item of UpdateFeedbackResponse.Insights: id, type, action and error code as strings, a
 * translation unit id and hash, and a nested FeedbackOriginSystem.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetFeedbackModels
{
    public class FeedbackInsight
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public FeedbackOriginSystem OriginSystem { get; set; }
        public string TranslationUnitId { get; set; }
        public string TranslationHash { get; set; }
        public string ErrorCode { get; set; }
        public string Action { get; set; }
    }
}
