/*
 * Input formats accepted by an array translation request, serialized as lower-case strings unlike
 * the Pascal-case member names.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum ArrayTranslationRequestInputFormat
    {
        [EnumMember(Value = @"plain")]
        Plain = 0,
    
        [EnumMember(Value = @"json-bcm")]
        JsonBcm = 1,
    
        [EnumMember(Value = @"html")]
        Html = 2,
    
    }
}
