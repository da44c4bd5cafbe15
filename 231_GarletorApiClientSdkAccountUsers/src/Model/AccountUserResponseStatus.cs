/*
 * Lists the four states an account user response can report. With a string enum converter, each
 * member travels as its EnumMember text, so renaming a member keeps the wire value.
 */
#pragma warning disable 1591

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    using System.Runtime.Serialization;
    using Newtonsoft.Json;
    
    
    #pragma warning disable 168
    #pragma warning restore 168
    /// <summary>
    /// Enum for Status
    /// </summary>
    public enum AccountUserResponseStatus
    {
        
        [System.Runtime.Serialization.EnumMember(Value = "INACTIVE")]
        INACTIVE = 0,
        
        [System.Runtime.Serialization.EnumMember(Value = "ACTIVE")]
        ACTIVE = 1,
        
        [System.Runtime.Serialization.EnumMember(Value = "DELETED")]
        DELETED = 2,
        
        /// <summary>
        /// The wire text and the member name are the same, so the string stays the same even where
        /// EnumMember is ignored.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "PROVISIONED_BY_GARLETOR")]
        PROVISIONED_BY_GARLETOR = 3,
    }
}
