using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    ///     Like origin, but tells in addition if the inserted match was a subsegment translation match
    /// </summary>
    public enum OriginSystemType
    {
        /// <summary>
        /// Shares names with OriginType but not numbers: AUTO_LEARNED is 1 here and 3 there.
        /// </summary>
        [EnumMember(Value = "PLAIN")] PLAIN,
        [EnumMember(Value = "AUTO_LEARNED")] AUTO_LEARNED,

        /// <summary>
        ///     Subsegment translation match.
        /// </summary>
        [EnumMember(Value = "SUBSEGMENT")] SUBSEGMENT
    }
}
