using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Custom and IsLocallyExecutable are nullable, so an absent key stays null and "not sent" can
    /// be told apart from false. TaskStudioType is not nullable, so an absent key gives the enum's
    /// zero value.
    /// </summary>
    public class TaskDetailsModel
    {
        /// <summary>
        /// The name of the task
        /// </summary>
        [JsonProperty("taskName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TaskName { get; set; }

        /// <summary>
        /// The description of the task
        /// </summary>
        [JsonProperty("taskDescription", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TaskDescription { get; set; }

        /// <summary>
        /// It's the task systemKey
        /// </summary>
        [JsonProperty("taskSystemKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TaskSystemKey { get; set; }

        /// <summary>
        /// It's the taskId
        /// </summary>
        [JsonProperty("taskId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TaskId { get; set; }

        /// <summary>
        /// custom task?
        /// </summary>
        [JsonProperty("custom", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Custom { get; set; }

        /// <summary>
        /// Studio task type.
        /// </summary>
        [JsonProperty("taskStudioType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public WorkflowStage TaskStudioType { get; set; }

        /// <summary>
        /// Is the task executable locally.
        /// </summary>
        [JsonProperty("isLocallyExecutable", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsLocallyExecutable { get; set; }
    }
}
