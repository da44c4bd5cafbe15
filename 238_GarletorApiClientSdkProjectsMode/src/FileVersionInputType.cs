/*
 * Lists two file version input kinds; EnumMember attributes set each member's serialized text.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public enum FileVersionInputType
    {
        [EnumMember(Value = "native")]
        Native,
        [EnumMember(Value = "bcm")]
        Bcm
    }
}
