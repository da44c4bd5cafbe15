/*
 * Request-side file roles with Unknown at 0. Reference is 3 here but 1 in the model FileRole, so
 * convert between them by name.
 */
using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.RequestModels
{
    public enum FileRole
    {
        [EnumMember(Value = "unknown")]
        Unknown,
        [EnumMember(Value = "translatable")]
        Translatable,
        [EnumMember(Value = "localizable")]
        Localizable,
        [EnumMember(Value = "reference")]
        Reference
    }
}
