/*
 * The single analysis setting type; it serializes as the camel-case string translationErrorRate
 * rather than its member name.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum AnalysisSettingsType
    {
        [EnumMember(Value = @"translationErrorRate")]
        TRANSLATION_ERROR_RATE = 0,
    
    }
}
