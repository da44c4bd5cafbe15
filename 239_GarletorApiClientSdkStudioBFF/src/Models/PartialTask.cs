using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Summary of a task. Fields are DisallowNull: they may be absent, but an explicit null fails
    /// deserialization, and null values are skipped when writing.
    /// </summary>
    public class PartialTask
    {/// <summary>
     /// Gets or sets the task status.
     /// </summary>
     /// <value>Returns System.String.</value>
        [JsonProperty("status", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        /// <summary>
        /// Gets or set the task type.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty("type", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        /// <summary>
        /// Gets or set the task id.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty("id", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or set the task files.
        /// </summary>
        /// <value>Returns List of file objects.</value>
        [JsonProperty("files", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LightFile> Files { get; set; }

        /// <summary>
        /// Gets or set automatic task
        /// </summary>
        /// <value>Returns automatic True/False.</value>
        [JsonProperty("isautomatic", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsAutomatic { get; set; }

        /// <summary>
        /// Gets or set created date
        /// </summary>
        /// <value>Returns created date.</value>
        [JsonProperty("createdAtDateTime", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedAtDateTime { get; set; }

        /// <summary>
        /// Gets or set due date
        /// </summary>
        /// <value>Returns due date.</value>
        [JsonProperty("dueDateTime", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string DuDueDateTimeeDate { get; set; }

        /// <summary>
        /// Get or set the error detail
        /// </summary>
        /// <value>Returns the error detail.</value>
        [JsonProperty("errordetail", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ErrorDetail ErrorDetail { get; set; }
    }
}
