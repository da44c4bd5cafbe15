/*
 * Entry of FeedbackDefinition.Resources: a resource id and its type, both strings.
 */
using System;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetFeedbackModels
{
    public class FeedbackResource
    {
        public string ResourceId { get; set; }
        public string Type { get; set; }
    }
}
