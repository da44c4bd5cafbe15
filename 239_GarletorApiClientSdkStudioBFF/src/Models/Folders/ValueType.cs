/*
 * Names two value kinds with no EnumMember text. Inside this namespace, ValueType means this enum,
 * not System.ValueType.
 */
namespace Garletor.ApiClientSdk.StudioBFF.Models.Folders
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    public enum ValueType
    {
        FolderType,
        ReferenceType
    }
}
