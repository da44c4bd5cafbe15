using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    ///     Status of the analysis task: COMPUTED, MOCK, IDENTICAL, ERROR.
    /// </summary>
    public enum AnalysisResultStatus
    {
        /// <summary>
        /// COMPUTED is 0, so a default or unset status reads as COMPUTED, not ERROR.
        /// </summary>
        [EnumMember(Value = "COMPUTED")] COMPUTED,
        [EnumMember(Value = "MOCK")] MOCK,
        [EnumMember(Value = "IDENTICAL")] IDENTICAL,
        [EnumMember(Value = "ERROR")] ERROR
    }
}
