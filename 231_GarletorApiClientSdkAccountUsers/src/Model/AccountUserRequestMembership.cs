/*
 * Names the two membership kinds for an account user request; a string enum converter writes the
 * EnumMember text, while plain integer serialization writes 0 or 1.
 */
#pragma warning disable 1591

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    using System.Runtime.Serialization;
    using Newtonsoft.Json;
    
    
    #pragma warning disable 168
    #pragma warning restore 168
    /// <summary>
    /// Enum for Membership
    /// </summary>
    public enum AccountUserRequestMembership
    {
        
        [System.Runtime.Serialization.EnumMember(Value = "MEMBER")]
        MEMBER = 0,
        
        [System.Runtime.Serialization.EnumMember(Value = "COLLABORATOR")]
        COLLABORATOR = 1,
    }
}
