/*
 * Lookup types for terminology settings; each upper-case string, including FUZZY_TRI with its
 * underscore, equals the member name.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum TerminologySettingLookupType
    {
        [EnumMember(Value = @"NORMAL")]
        NORMAL = 0,
    
        [EnumMember(Value = @"FUZZY_TRI")]
        FUZZY_TRI = 1,
    
        [EnumMember(Value = @"FUZZY")]
        FUZZY = 2,
    
    }
}
