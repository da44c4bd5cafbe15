using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>
    ///     Defines whether 'document' content (<c>lite</c> response type) should be superseded by query data. The<c>lite</c> allows developers to
    ///     skip downloading the actual content which could be potentially very large and skip presentation elements like buttons and menu
    ///     items entirely.
    /// </summary>
    public enum TranslationSettingTmResponseType
    {
        ///     <p>
        ///         <c>lite</c> allows developers to skip downloading the actual content which could be potentially very large and skip presentation
        ///         elements like buttons and menu items entirely.
        ///     </p>
        [EnumMember(Value = "lite")] Lite,

        ///     <p>
        ///         <c>legacy</c> does not permit this operation.
        ///     </p>
        [EnumMember(Value = "legacy")] Legacy
    }
}
