using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.RequestModels
{
    /// <summary>
    /// Both keys are required; serializing with a null ProjectId or FilesForTasks throws instead of
    /// sending the request.
    /// </summary>
    public class NewAutomaticTasksRequest
    {
        /// <summary>
        /// project id
        /// </summary>
        [JsonProperty(PropertyName = "projectId", Required = Required.Always)]
        public string ProjectId { get; set; }

        /// <summary>
        /// A list of file id which the task will be created
        /// </summary>
        [JsonProperty(PropertyName = "filesForTasks", Required = Required.Always)]
        public string[] FilesForTasks { get; set; }
    }
}
