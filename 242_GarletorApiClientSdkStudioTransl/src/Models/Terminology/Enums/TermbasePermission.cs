/*
 * Termbase permission values; with no EnumMember attributes, StringEnumConverter writes each
 * member's own name, such as SHARE.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TermbasePermission
    {
        TERMINOLOGY_TERMBASE_MANAGE_CONTENT = 0,
        TERMINOLOGY_TERMBASE_READ = 1,
        SHARE = 2
    }
}
