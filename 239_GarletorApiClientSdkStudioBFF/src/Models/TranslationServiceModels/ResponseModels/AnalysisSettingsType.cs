using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    ///     The type of score computed. For this version of the TranslationService, supported score type is 'translation error rate' (TER).
    /// </summary>
    public enum AnalysisSettingsType
    {
        ///     <p>
        ///         Translation error rate (TER) score type.
        ///     </p>
        [EnumMember(Value = "translationErrorRate")] TRANSLATION_ERROR_RATE
    }
}
