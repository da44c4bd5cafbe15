/*
 * Lists two user types plus ALL as a third member with value 2; a string enum converter sends the
 * EnumMember text, while integer serialization sends 0, 1 or 2.
 */
#pragma warning disable 1591

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    using System.Runtime.Serialization;
    using Newtonsoft.Json;
    
    
    #pragma warning disable 168
    #pragma warning restore 168
    /// <summary>
    /// User Type
    /// </summary>
    public enum UserType
    {
        
        [System.Runtime.Serialization.EnumMember(Value = "SDLID")]
        SDLID = 0,
        
        [System.Runtime.Serialization.EnumMember(Value = "SERVICE")]
        SERVICE = 1,
        
        [System.Runtime.Serialization.EnumMember(Value = "ALL")]
        ALL = 2,
    }
}
