/*
 * Favour settings for a translation request, with ALL first, then TM, MT and BM; MT is 2 here but
 * 0 in ProviderType, so convert by name.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum TranslationRequestSettingFavour
    {
        [EnumMember(Value = @"ALL")]
        ALL = 0,
    
        [EnumMember(Value = @"TM")]
        TM = 1,
    
        [EnumMember(Value = @"MT")]
        MT = 2,
    
        [EnumMember(Value = @"BM")]
        BM = 3,
    
    }
}
