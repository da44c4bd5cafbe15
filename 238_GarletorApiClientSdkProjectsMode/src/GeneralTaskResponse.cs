/*
 * Describes a task as the service returns it, with its status, inputs, phase, assignees and owner.
 * It is nested in FileVersionDetails and in MonitorTaskResponse. All properties are optional:
 * absent keys leave references and nullable enums null, and null properties are left out when
 * written.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class GeneralTaskResponse
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Status, Output, DueBy and Outcome are kept as raw strings, so nothing is parsed or
        /// checked when they are read.
        /// </summary>
        [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        /// <summary>
        /// Nullable enums, so an absent type or input type stays null rather than taking value 0.
        /// No converter is set at these properties, unlike the role fields that use
        /// StringEnumConverter.
        /// </summary>
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaskType? Type { get; set; }

        [JsonProperty("inputType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaskInputType? InputType { get; set; }

        [JsonProperty("inputId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string InputId { get; set; }

        /// <summary>
        /// A list of entries here, whereas FileVersion holds a single StatusHistory under the same
        /// key name.
        /// </summary>
        [JsonProperty("statusHistory", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<StatusHistory> StatusHistory { get; set; }

        [JsonProperty("output", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Output { get; set; }

        [JsonProperty("dueBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DueBy { get; set; }

        [JsonProperty("metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaskMetadata Metadata { get; set; }

        [JsonProperty("typeId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TypeId { get; set; }

        [JsonProperty("outcome", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Outcome { get; set; }

        [JsonProperty("inputFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TaskFile> InputFiles { get; set; }

        /// <summary>
        /// Phase, Owner and the collections stay null when their keys are absent, so callers check
        /// them before use.
        /// </summary>
        [JsonProperty("phase", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Phase Phase { get; set; }

        [JsonProperty("plannedAssignees", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<WorkflowTaskAssignee> PlannedAssignees { get; set; }

        [JsonProperty("owner", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Owner Owner { get; set; }
    }
}
