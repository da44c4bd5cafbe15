using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    /// <summary>
    /// Kind of assignee a task goes to; sent by its wire name.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum WorkflowTaskAssigneeType
    {
        [EnumMember(Value = "group")]
        Group,
        [EnumMember(Value = "vendorOrderTemplate")]
        VendorOrderTemplate,
        [EnumMember(Value = "accountUser")]
        AccountUser,
        [EnumMember(Value = "user")]
        User,
        [EnumMember(Value = "vendor")]
        Vendor
    }
}
