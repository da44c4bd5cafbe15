/*
 * Input formats for a legacy translation request; its members, strings and values match the array
 * request input format enum exactly.
 */
namespace Garletor.ApiClientSdk.Translation.Model
{
    using System.Runtime.Serialization;

    public enum LegacyTranslationRequestInputFormat
    {
        [EnumMember(Value = @"plain")]
        Plain = 0,
    
        [EnumMember(Value = @"json-bcm")]
        JsonBcm = 1,
    
        [EnumMember(Value = @"html")]
        Html = 2,
    
    }
}
