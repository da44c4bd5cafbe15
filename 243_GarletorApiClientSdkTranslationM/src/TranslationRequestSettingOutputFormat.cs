/*
 * Output formats for a translation request, with the same members, strings and values as the
 * content input format enum.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum TranslationRequestSettingOutputFormat
    {
        [EnumMember(Value = @"json-bcm")]
        JsonBcm = 0,
    
        [EnumMember(Value = @"plain")]
        Plain = 1,
    
        [EnumMember(Value = @"fragment-bcm")]
        FragmentBcm = 2,
    
    }
}
