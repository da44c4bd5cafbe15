/*
 * Outcome codes for an analysis result; each member's serialized string equals its name, and the
 * values run from 0 to 3.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum AnalysisResultStatus
    {
        [EnumMember(Value = @"COMPUTED")]
        COMPUTED = 0,
    
        [EnumMember(Value = @"MOCK")]
        MOCK = 1,
    
        [EnumMember(Value = @"IDENTICAL")]
        IDENTICAL = 2,
    
        [EnumMember(Value = @"ERROR")]
        ERROR = 3,
    
    }
}
