using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Package.Models
{
    /// <summary>
    /// Package export response.
    /// </summary>
    public class PackageExportResponse : PackageOperationResponse
    {
        /// <summary>
        /// Gets or sets project id.
        /// </summary>
        [JsonProperty(PropertyName = "projectId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProjectId { get; set; }

        /// <summary>
        /// Gets or sets task ids.
        /// </summary>
        [JsonProperty(PropertyName = "taskIds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> TaskIds { get; set; }

        /// <summary>
        /// Gets or sets package file id.
        /// </summary>
        [JsonProperty(PropertyName = "packageFileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PackageFileId { get; set; }

        /// <summary>
        /// Gets or sets expires at, Date time like: "2017-08-09T11:42:55.543949+00:00".
        /// </summary>
        [JsonProperty(PropertyName = "expiresAtUtc", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? ExpiresAtUtc { get; set; }
    }
}
