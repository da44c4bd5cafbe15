/*
 * Lists the native and bcm source and target file kinds, plus one xliff target.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public enum InputFileType
    {
        [EnumMember(Value = "nativeSource")]
        NativeSource,
        [EnumMember(Value = "bcmSource")]
        BcmSource,
        [EnumMember(Value = "bcmTarget")]
        BcmTarget,
        [EnumMember(Value = "nativeTarget")]
        NativeTarget,
        /// <summary>
        /// The serialized text differs from this member's name, so match on the EnumMember value
        /// rather than the name.
        /// </summary>
        [EnumMember(Value = "sdlxliffTarget")]
        GarletorXliffTarget
    }
}
