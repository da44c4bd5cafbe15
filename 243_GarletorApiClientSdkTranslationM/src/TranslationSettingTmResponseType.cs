/*
 * Two TM response types for translation settings, serialized as the lower-case strings lite and
 * legacy.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum TranslationSettingTmResponseType
    {
        [EnumMember(Value = @"lite")]
        Lite = 0,
    
        [EnumMember(Value = @"legacy")]
        Legacy = 1,
    
    }
}
