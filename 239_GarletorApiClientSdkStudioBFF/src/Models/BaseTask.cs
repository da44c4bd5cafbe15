using System;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace  Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Base task data; every property is optional on input and is omitted on output when null.
    /// </summary>
    public class BaseTask
    {
       /// <summary>
        /// status of a task
        /// </summary>
        [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        /// <summary>
        /// type of a task
        /// </summary>
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        /// <summary>
        /// Id of a task
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// indicates whether a task is automatic
        /// </summary>
        [JsonProperty("isautomatic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsAutomatic { get; set; }

        /// <summary>
        /// created time of a task
        /// </summary>
        [JsonProperty("createdAtDateTime", Required = Required.Default , NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedAtDateTime { get; set; }

        /// <summary>
        /// due date of a task
        /// </summary>
        [JsonProperty("dueDateTime", Required = Required.Default , NullValueHandling = NullValueHandling.Ignore)]
        public string DuDueDateTimeeDate { get; set; }

        /// <summary>
        /// error details of a task
        /// </summary>
        [JsonProperty("errordetail", Required = Required.Default , NullValueHandling = NullValueHandling.Ignore)]
        public ErrorDetail ErrorDetail { get; set; }
    }
}
