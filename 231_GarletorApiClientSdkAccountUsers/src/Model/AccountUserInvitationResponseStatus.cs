/*
 * Invitation states, which StringEnumConverter reads and writes as the lowercase EnumMember
 * strings rather than as numbers.
 */
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    public enum AccountUserInvitationResponseStatus
    {
        /// <summary>
        /// Draft is the default value, so a missing status reads as Draft.
        /// </summary>
        [EnumMember(Value = "draft")]
        Draft = 0,

        [EnumMember(Value = "sent")]
        Sent = 1,

        [EnumMember(Value = "open")]
        Open = 2,

        [EnumMember(Value = "accepted")]
        Accepted = 3,

        [EnumMember(Value = "denied")]
        Denied = 4,
    }
}
