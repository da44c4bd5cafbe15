/*
 * Origin kinds for a system entry, each serialized as an upper-case string equal to its member
 * name.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum OriginSystemType
    {
        [EnumMember(Value = @"PLAIN")]
        PLAIN = 0,
    
        [EnumMember(Value = @"AUTO_LEARNED")]
        AUTO_LEARNED = 1,
    
        [EnumMember(Value = @"SUBSEGMENT")]
        SUBSEGMENT = 2,
    
    }
}
