/*
 * Holds the completed and total task counts of one task type as a JSON model.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    /// <summary>
    /// Task counts of one task type in a project.
    /// </summary>
    public class TaskStatistic
    {
        [JsonProperty("taskTypeId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TaskTypeId { get; set; }

        /// <summary>
        /// The counts are plain ints, so a field missing from the JSON reads as 0, and
        /// NullValueHandling.Ignore never omits them when writing.
        /// </summary>
        [JsonProperty("completedTaskNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int CompletedTaskNumber { get; set; }

        [JsonProperty("totalTaskNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int TotalTaskNumber { get; set; }
    }
}
