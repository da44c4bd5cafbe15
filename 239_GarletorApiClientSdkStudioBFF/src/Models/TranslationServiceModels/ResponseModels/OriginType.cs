using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    ///     Must be one of the following. But the match can have other unknown values.
    /// </summary>
    public enum OriginType
    {
        [EnumMember(Value = "MT")] MT,
        [EnumMember(Value = "TM")] TM,
        /// <summary>
        /// The exchanged text is "(deprecate)PLAIN", which is neither the member name nor the
        /// "PLAIN" used by OriginSystemType.
        /// </summary>
        [EnumMember(Value = "(deprecate)PLAIN")] _deprecate_PLAIN,
        [EnumMember(Value = "AUTO_LEARNED")] AUTO_LEARNED,
        [EnumMember(Value = "AUTO_ALIGNED_BETTER_NAME_MAYBE_PROPAGATED")] AUTO_ALIGNED_BETTER_NAME_MAYBE_PROPAGATED
    }
}
