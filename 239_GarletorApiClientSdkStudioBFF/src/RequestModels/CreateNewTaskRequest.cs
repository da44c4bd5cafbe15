using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Creates a manual task of the given type for a target file of a project.
    /// </summary>
    public class CreateNewTaskRequest
    {
        [JsonProperty("projectId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProjectId { get; set; }

        [JsonProperty("targetFileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TargetFileId { get; set; }

        [JsonProperty("taskType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TaskType { get; set; }
    }
}
