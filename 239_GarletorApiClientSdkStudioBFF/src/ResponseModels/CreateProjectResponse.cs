using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents model result for create project call
    /// </summary>
    public class CreateProjectResponse
    {
        /// <summary>
        /// created project Id
        /// </summary>
        [JsonProperty(PropertyName = "projectId", Required = Required.Always)]
        public string ProjectId { get; set; }
    }
}
