using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Package.Models
{
    /// <summary>
    /// Export package request.
    /// </summary>
    public class PackageExportRequest
    {
        /// <summary>
        /// Gets or sets project id.
        /// </summary>
        [JsonProperty(PropertyName = "projectId", Required = Newtonsoft.Json.Required.Always)]
        public string ProjectId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to create an offline package or a normal one.
        /// </summary>
        [JsonProperty(PropertyName = "isOfflinePackage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string IsOfflinePackage { get; set; }
        
        /// <summary>
        /// Gets or sets task Ids ids, Values are Guid like: "a6b707c6-f42d-42b9-b214-c089b34a6c47".
        /// </summary>
        [JsonProperty(PropertyName = "taskIds", Required = Newtonsoft.Json.Required.Always)]
        public ICollection<string> TaskIds { get; set; } = new Collection<string>();
    }
}
