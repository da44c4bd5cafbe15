/*
 * Chooses ascending or descending user order; a string enum converter sends ASC or DESC, while
 * plain integer serialization sends 0 or 1.
 */
#pragma warning disable 1591

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    using System.Runtime.Serialization;
    using Newtonsoft.Json;
    
    
    #pragma warning disable 168
    #pragma warning restore 168
    /// <summary>
    /// User sorting order
    /// </summary>
    public enum SortOrder
    {
        
        [System.Runtime.Serialization.EnumMember(Value = "ASC")]
        ASC = 0,
        
        [System.Runtime.Serialization.EnumMember(Value = "DESC")]
        DESC = 1,
    }
}
