/*
 * Kinds of resource instance, MT, TM and TB, each serialized as a string equal to its name.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum ResourceInstanceType
    {
        [EnumMember(Value = @"MT")]
        MT = 0,
    
        [EnumMember(Value = @"TM")]
        TM = 1,
    
        [EnumMember(Value = @"TB")]
        TB = 2,
    
    }
}
