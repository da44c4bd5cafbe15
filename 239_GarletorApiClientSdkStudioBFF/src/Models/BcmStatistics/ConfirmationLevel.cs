/*
 * Lists segment confirmation levels, each with lowercase camel-case EnumMember text. The last
 * three names are aliases that reuse earlier values rather than adding new ones.
 */
namespace Garletor.ApiClientSdk.StudioBFF.Models.BcmStatistics
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    public enum ConfirmationLevel
    {
        [EnumMember(Value = "unspecified")]
        Unspecified,
        [EnumMember(Value = "draft")]
        Draft,
        [EnumMember(Value = "translated")]
        Translated,
        [EnumMember(Value = "notTranslated")]
        NotTranslated,
        [EnumMember(Value = "rejectedTranslation")]
        RejectedTranslation,
        [EnumMember(Value = "approvedTranslation")]
        ApprovedTranslation,
        [EnumMember(Value = "rejectedSignOff")]
        RejectedSignOff,
        [EnumMember(Value = "approvedSignOff")]
        ApprovedSignOff,
        [EnumMember(Value = "unknown")]
        Unknown,
        /// <summary>
        /// Blank equals Unspecified (0), and the SignedOff names equal the SignOff ones (6 and 7),
        /// so a switch cannot give an alias and its original separate cases.
        /// </summary>
        Blank = Unspecified,
        RejectedSignedOff = RejectedSignOff,
        ApprovedSignedOff = ApprovedSignOff,
    }
}
