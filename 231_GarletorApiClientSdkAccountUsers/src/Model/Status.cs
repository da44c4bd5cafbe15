/*
 * Holds the four user states with the same names, numbers and wire strings as
 * AccountUserResponseStatus, so casts between them match by name.
 */
#pragma warning disable 1591

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    using System.Runtime.Serialization;
    using Newtonsoft.Json;
    
    
    #pragma warning disable 168
    #pragma warning restore 168
    /// <summary>
    /// User Status
    /// </summary>
    public enum Status
    {
        
        /// <summary>
        /// As value 0, INACTIVE is what an unset or default Status holds.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "INACTIVE")]
        INACTIVE = 0,
        
        [System.Runtime.Serialization.EnumMember(Value = "ACTIVE")]
        ACTIVE = 1,
        
        [System.Runtime.Serialization.EnumMember(Value = "DELETED")]
        DELETED = 2,
        
        [System.Runtime.Serialization.EnumMember(Value = "PROVISIONED_BY_GARLETOR")]
        PROVISIONED_BY_GARLETOR = 3,
    }
}
