/*
 * Holds a task's download view with the same JSON keys as the Task model, minus planned assignees,
 * single assignment and current-user ownership. Its files are typed as DownloadProjectLightFile
 * rather than LightFile. Every property is optional when read, and null references are dropped
 * when written.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class TaskDownloadModel
    {
        /// <summary>
        /// StringEnumConverter writes the status as its member name rather than its number and
        /// reads either form; an unrecognised name in the JSON makes deserialization throw.
        /// </summary>
        [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public FileTaskStatus Status { get; set; }

        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Non-nullable bools such as this one and IsAssignedToCurrentUser are always written, and
        /// a missing key reads as false.
        /// </summary>
        [JsonProperty("isAutomatic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsAutomatic { get; set; }

        /// <summary>
        /// Date and time fields stay as the strings sent in the JSON; nothing here parses or
        /// compares them, so ordering or time-zone handling falls to the caller.
        /// </summary>
        [JsonProperty("createdAtDateTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedAtDateTime { get; set; }

        [JsonProperty("dueDateTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DueDateTime { get; set; }

        [JsonProperty("errorDetail", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ErrorDetail ErrorDetail { get; set; }

        [JsonProperty("assignedBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AssignedBy { get; set; }

        [JsonProperty("isAssignedToCurrentUser", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsAssignedToCurrentUser { get; set; }

        [JsonProperty("assignedTo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AssignedTo { get; set; }

        [JsonProperty("createdBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedBy { get; set; }

        [JsonProperty("startedAtDateTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string StartedAtDateTime { get; set; }

        [JsonProperty("completedAtDateTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CompletedAtDateTime { get; set; }

        [JsonProperty("comment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Comment { get; set; }

        [JsonProperty("owner", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaskOwner Owner { get; set; }

        /// <summary>
        /// This is null when the key is absent, rather than an empty collection.
        /// </summary>
        [JsonProperty("files", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<DownloadProjectLightFile> Files { get; set; }

        [JsonProperty("languageDirections", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageDirection> LanguageDirections { get; set; }

        /// <summary>
        /// Shares TaskDetailsModel with Task, whose nullable Custom and IsLocallyExecutable flags
        /// are left out of the output when unset.
        /// </summary>
        [JsonProperty("taskDetails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaskDetailsModel TaskDetails { get; set; }
    }
}
