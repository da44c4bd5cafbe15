/*
 * Two account kinds; an unset AccountType holds REGULAR, the zero value.
 */
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public enum AccountType
    {
        [EnumMember(Value = "REGULAR")]
        REGULAR,
        [EnumMember(Value = "ENTERPRISE")]
        ENTERPRISE
    }
}
