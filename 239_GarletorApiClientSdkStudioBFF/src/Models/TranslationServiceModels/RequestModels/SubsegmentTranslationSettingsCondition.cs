/*
 * Lists the conditions for subsegment translation, pairing each member with its wire string
 * through its EnumMember value.
 */
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>
    ///     The condition for performing subsegment translation.
    /// </summary>
    public enum SubsegmentTranslationSettingsCondition
    {
        [EnumMember(Value = "alwaysSearch")] AlwaysSearch,

        /// <summary>
        /// The wire string differs in case from the member name.
        /// </summary>
        [EnumMember(Value = "searchIfNoExactSegmentMatch")]
        SearchIfNoExactSegmentMatch
    }
}
