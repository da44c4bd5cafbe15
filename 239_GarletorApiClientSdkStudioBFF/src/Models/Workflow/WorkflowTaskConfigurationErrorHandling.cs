/*
 * Lists how a workflow task handles configuration errors; Ignore is 0, so an unset value means
 * ignore.
 */
namespace Garletor.ApiClientSdk.StudioBFF.Models.Workflow
{
    using System.Runtime.Serialization;

    public enum WorkflowTaskConfigurationErrorHandling
    {
        [EnumMember(Value = "ignore")]
        Ignore,
        [EnumMember(Value = "throw")]
        Throw,
        [EnumMember(Value = "manual")]
        Manual
    }
}
