/*
 * Lists the ways an additional cost is charged, each with EnumMember text equal to its name, from
 * Volume at 0 to AdHoc at 9.
 */
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.PricingModel
{
    public enum AdditionalCostType
    {
        [EnumMember(Value = "Volume")]
        Volume,
        [EnumMember(Value = "PerTargetLanguage")]
        PerTargetLanguage,
        [EnumMember(Value = "PerFile")]
        PerFile,
        [EnumMember(Value = "Hourly")]
        Hourly,
        [EnumMember(Value = "Percentage")]
        Percentage,
        [EnumMember(Value = "PerPage")]
        PerPage,
        [EnumMember(Value = "Conditional")]
        Conditional,
        [EnumMember(Value = "FlatFee")]
        FlatFee,
        /// <summary>
        /// AdHocVolume (8) and AdHoc (9) are separate kinds, not aliases.
        /// </summary>
        [EnumMember(Value = "AdHocVolume")]
        AdHocVolume,
        [EnumMember(Value = "AdHoc")]
        AdHoc
    }
}
