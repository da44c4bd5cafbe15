/*
 * Carries the same two member names, numbers and wire strings as AccountUserRequestMembership, so
 * a cast between the two enums maps each member onto its namesake.
 */
#pragma warning disable 1591

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    using System.Runtime.Serialization;
    using Newtonsoft.Json;
    
    
    #pragma warning disable 168
    #pragma warning restore 168
    /// <summary>
    /// Membership
    /// </summary>
    public enum Membership
    {
        
        [System.Runtime.Serialization.EnumMember(Value = "MEMBER")]
        MEMBER = 0,
        
        [System.Runtime.Serialization.EnumMember(Value = "COLLABORATOR")]
        COLLABORATOR = 1,
    }
}
