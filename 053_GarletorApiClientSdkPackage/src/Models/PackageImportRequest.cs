using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Package.Models
{
    /// <summary>
    /// Import Package Request
    /// </summary>
    public class PackageImportRequest
    {
        /// <summary>
        /// Gets or sets package file Id, Values are Guid like: "a6b707c6-f42d-42b9-b214-c089b34a6c47".
        /// </summary>
        [JsonProperty(PropertyName = "packageFileId", Required = Newtonsoft.Json.Required.Always)]
        public string PackageFileId { get; set; }
    }
}
