using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>
    ///     Type of resource to search for: TM, MT or both (for SDK enum: 'ALL').
    /// </summary>
    public enum TranslationRequestSettingFavour
    {
        /// <summary>
        /// ALL covers both TM and MT; at position 0 it is the default value.
        /// </summary>
        [EnumMember(Value = "ALL")] ALL,
        [EnumMember(Value = "TM")] TM,
        [EnumMember(Value = "MT")] MT,
        [EnumMember(Value = "BM")] BM
    }
}
