using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    ///     Status of the analysis task: SUCCESFUL, UNSUCCESFUL.
    /// </summary>
    public enum Status
    {
        ///     <p>
        ///         Value of the status to indicate a succesfull operation.
        ///     </p>
        [EnumMember(Value = "SUCCESFUL")] SUCCESFUL,

        ///     <p>
        ///         Value of the status to indicate an unsuccesfull operation.
        ///     </p>
        [EnumMember(Value = "UNSUCCESFUL")] UNSUCCESFUL
    }
}
