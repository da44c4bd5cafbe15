/*
 * Units an analysis setting can apply to. It has the same four members, strings and values as
 * AnalysisResponseUnit but is a separate type.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum AnalysisSettingsUnit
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
