/*
 * Reports a task's status and, when present, a file to download. "taskId" and "status" are
 * required, so deserialization throws if either is missing or null.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class TaskStatusResponse
    {
        [JsonProperty("taskId", Required = Required.Always)]
        public string TaskId { get; set; }

        /// <summary>
        /// Unlike the FileTaskStatus fields elsewhere, no StringEnumConverter is attached here.
        /// </summary>
        [JsonProperty("status", Required = Required.Always)]
        public TaskStatus Status { get; set; }

        [JsonProperty("fileDownloadId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileDownloadId { get; set; }

        [JsonProperty("fileName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileName { get; set; }
    }
}
