/*
 * Provider kinds MT and TM, serialized as strings equal to their names.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum ProviderType
    {
        [EnumMember(Value = @"MT")]
        MT = 0,
    
        [EnumMember(Value = @"TM")]
        TM = 1,
    
    }
}
