/*
 * Lists the units an analysis response can be given in; each member serializes to an upper-case
 * string identical to its name.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum AnalysisResponseUnit
    {
        [EnumMember(Value = @"SEGMENT")]
        SEGMENT = 0,
    
        [EnumMember(Value = @"PARAGRAPH")]
        PARAGRAPH = 1,
    
        [EnumMember(Value = @"DOCUMENT")]
        DOCUMENT = 2,
    
        [EnumMember(Value = @"TEXT")]
        TEXT = 3,
    
    }
}
