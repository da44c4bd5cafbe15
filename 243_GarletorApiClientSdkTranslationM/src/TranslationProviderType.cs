/*
 * Translation provider kinds MT and TM, matching ProviderType in names, strings and values.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum TranslationProviderType
    {
        [EnumMember(Value = @"MT")]
        MT = 0,
    
        [EnumMember(Value = @"TM")]
        TM = 1,
    
    }
}
