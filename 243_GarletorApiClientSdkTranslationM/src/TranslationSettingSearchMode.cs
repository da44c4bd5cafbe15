/*
 * Search modes numbered 0 to 2; this is the only enum here whose wire strings are Pascal-case, the
 * same as the member names.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum TranslationSettingSearchMode
    {
        [EnumMember(Value = @"ExactSearch")]
        ExactSearch = 0,
    
        [EnumMember(Value = @"NormalSearch")]
        NormalSearch = 1,
    
        [EnumMember(Value = @"FullSearch")]
        FullSearch = 2,
    
    }
}
