/*
 * Resource kinds with the same three names as ResourceInstanceType, but TB and TM are numbered in
 * the opposite order, 1 and 2.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum ResourceType
    {
        [EnumMember(Value = @"MT")]
        MT = 0,
    
        [EnumMember(Value = @"TB")]
        TB = 1,
    
        [EnumMember(Value = @"TM")]
        TM = 2,
    
    }
}
