/*
 * Settings part of FeedbackDefinition, reusing FieldValue, Filter and Context from the translation
 * models, plus confirmation levels as plain strings.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetFeedbackModels
{
    public class FeedbackSettings
    {
        public IEnumerable<FieldValue> FieldValues { get; set; }
        public Filter Filter { get; set; } 
        public IEnumerable<string> ConfirmationLevels { get; set; }
        public Context Context { get; set; }
    }
}
