using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Package.Models
{
    /// <summary>
    /// PackageMigrateResponse response.
    /// </summary>
    public class PackageMigrateResponse : PackageOperationResponse
    {
        /// <summary>
        /// Gets or sets project id.
        /// </summary>
        [JsonProperty(PropertyName = "projectId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProjectId { get; set; }

        /// <summary>
        /// Gets or sets external adapter project id.
        /// </summary>
        [JsonProperty(PropertyName = "externalId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalId { get; set; }
        
        /// <summary>
        /// Gets or sets message.
        /// </summary>
        [JsonProperty(PropertyName = "message", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }
    }
}
