using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Package.Models
{
    /// <summary>
    /// Base for package operations (export, import and migrate) responses.
    /// </summary>
    public class PackageOperationResponse
    {
        /// <summary>
        /// Gets or sets operation id. Values are Guid like: "a6b707c6-f42d-42b9-b214-c089b34a6c47".
        /// </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Guid? Id { get; set; }

        /// <summary>
        /// Gets or sets the status (e.g. Queued, InProgress, Done).
        /// </summary>
        [JsonProperty(PropertyName = "status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public PackageOperationResponseStatus? Status { get; set; }
    }

    /// <summary>
    /// The status (e.g. Queued, InProgress, Done).
    /// </summary>
    public enum PackageOperationResponseStatus
    {
        /// <summary>
        /// These names must match the service's status strings exactly. StringEnumConverter reads
        /// them by EnumMember value, and a string not listed here fails the read of the reply.
        /// </summary>
        [EnumMember(Value = "Queued")]
        Queued,
        [EnumMember(Value = "InProgress")]
        InProgress,
        [EnumMember(Value = "Done")]
        Done,
        /// <summary>
        /// Failed and Error report an error. Queued and InProgress mean the task is still
        /// running, and Done and Completed mean it has finished.
        /// </summary>
        [EnumMember(Value = "Failed")]
        Failed,
        [EnumMember(Value = "Error")]
        Error,
        [EnumMember(Value = "Completed")]
        Completed,
    }

}
