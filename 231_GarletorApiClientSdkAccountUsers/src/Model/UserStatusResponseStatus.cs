/*
 * States an operation can be in. UserStatusResponse reads this through a string enum converter, so
 * the response text must match one of these four EnumMember values, and an unknown name fails
 * deserialization.
 */
#pragma warning disable 1591

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    using System.Runtime.Serialization;
    using Newtonsoft.Json;
    
    
    #pragma warning disable 168
    #pragma warning restore 168
    /// <summary>
    /// Operation status
    /// </summary>
    public enum UserStatusResponseStatus
    {
        
        [System.Runtime.Serialization.EnumMember(Value = "QUEUED")]
        QUEUED = 0,
        
        [System.Runtime.Serialization.EnumMember(Value = "PROCESSING")]
        PROCESSING = 1,
        
        [System.Runtime.Serialization.EnumMember(Value = "ERROR")]
        ERROR = 2,
        
        [System.Runtime.Serialization.EnumMember(Value = "SUCCESS")]
        SUCCESS = 3,
    }
}
