using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Represents automatic task result model
    /// </summary>
    public class AutomaticTaskResponse
    {
        /// <summary>
        /// FileId model
        /// </summary>
        [JsonProperty(PropertyName = "fileId", Required = Required.Always)]
        public string FileId { get; set; }

        /// <summary>
        /// ExportTaskId model
        /// </summary>
        [JsonProperty(PropertyName = "exportTaskId", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string ExportTaskId { get; set; }
    }
}
