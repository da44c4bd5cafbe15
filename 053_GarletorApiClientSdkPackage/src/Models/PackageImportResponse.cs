using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Package.Models
{
    /// <summary>
    /// Package import task status response.
    /// </summary>
    public class PackageImportResponse : PackageOperationResponse
    {
        /// <summary>
        /// Gets or sets package file id.
        /// </summary>
        [JsonProperty(PropertyName = "packageFileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PackageFileId { get; set; }
    }
}
