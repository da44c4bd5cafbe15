using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents task details result model for response of get task details by task id
    /// </summary>
    public class TaskDetailsResponse
    {
        /// <summary>
        /// Task Id
        /// </summary>
        [JsonProperty("Id", Required = Required.Always)]
        public string Id { get; set; }

        /// <summary>
        /// Task Name
        /// </summary>
        [JsonProperty("Name", Required = Required.Always)]
        public string Name { get; set; }
        
        /// <summary>
        /// Task File Name
        /// </summary>
        [JsonProperty("FileName", Required = Required.Always)]
        public string FileName { get; set; }

        /// <summary>
        /// Task Description
        /// </summary>
        [JsonProperty("Description", Required = Required.Always)]
        public string Description { get; set; }
        
        /// <summary>
        /// Project Name
        /// </summary>
        [JsonProperty("ProjectName", Required = Required.Always)]
        public string ProjectName { get; set; }

        /// <summary>
        /// Task BasicType
        /// </summary>
        [JsonProperty("TaskBasicType", Required = Required.Always)]
        public string TaskBasicType { get; set; }
    }
}
