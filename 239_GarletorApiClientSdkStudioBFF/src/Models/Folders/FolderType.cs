/*
 * Lists folder kinds with their EnumMember text. Two of these texts, shared_Resources and
 * reference_id, mix underscores and case and must be sent exactly so. Root is 0, the default.
 */
namespace Garletor.ApiClientSdk.StudioBFF.Models.Folders
{
    using System.Runtime.Serialization;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    public enum FolderType
    {
        [EnumMember(Value = "root")]
        Root,
        [EnumMember(Value = "customers")]
        Customers,
        [EnumMember(Value = "customer")]
        Customer,
        [EnumMember(Value = "vendors")]
        Vendors,
        [EnumMember(Value = "vendor")]
        Vendor,
        [EnumMember(Value = "shared_Resources")]
        Shared_Resources,
        [EnumMember(Value = "reference_id")]
        Reference_id,

    }
}
