/*
 * Search orders for terminology settings, numbered 0 to 2 and serialized as upper-case strings
 * equal to their names.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum TerminologySettingSearchOrder
    {
        [EnumMember(Value = @"PARALLEL")]
        PARALLEL = 0,
    
        [EnumMember(Value = @"SEQUENTIAL")]
        SEQUENTIAL = 1,
    
        [EnumMember(Value = @"HIERARCHICAL")]
        HIERARCHICAL = 2,
    
    }
}
