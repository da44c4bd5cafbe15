using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.StudioBFF.Models.tasks
{
    /// <summary>
    /// A task as returned by the backend. Every member is optional on read, so a missing key leaves
    /// null for references and false for the bools. Null reference members are left out when
    /// written.
    /// </summary>
    public class Task
    {
        /// <summary>
        /// Gets or sets the status
        /// </summary>
        [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public FileTaskStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the files.
        /// </summary>
        /// <value>
        /// The files.
        /// </value>
        [JsonProperty("files", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LightFile> Files { get; set; }

        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        /// <value>
        /// The owner.
        /// </value>
        [JsonProperty("owner", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaskOwner Owner { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is automatic.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is automatic; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty("isAutomatic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsAutomatic { get; set; }

        /// <summary>
        /// Gets or sets the created at date time.
        /// </summary>
        /// <value>
        /// The created at date time.
        /// </value>
        [JsonProperty("createdAtDateTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedAtDateTime { get; set; }

        /// <summary>
        /// Gets or sets the due date time.
        /// </summary>
        /// <value>
        /// The due date time.
        /// </value>
        [JsonProperty("dueDateTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DueDateTime { get; set; }

        /// <summary>
        /// Gets or sets the language directions.
        /// </summary>
        /// <value>
        /// The language directions.
        /// </value>
        [JsonProperty("languageDirections", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageDirection> LanguageDirections { get; set; }

        /// <summary>
        /// Gets or sets the planned assignees.
        /// </summary>
        /// <value>
        /// The planned assignees.
        /// </value>
        [JsonProperty("plannedAssignees", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<PlannedAssignee> PlannedAssignees { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [single assigned].
        /// </summary>
        /// <value>
        /// <c>true</c> if [single assigned]; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty("singleAssigned", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool SingleAssigned { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is assigned to current user.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is assigned to current user; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty("isAssignedToCurrentUser", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsAssignedToCurrentUser { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is owned by current user.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is owned by current user; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty("isOwnedByCurrentUser", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsOwnedByCurrentUser { get; set; }

        /// <summary>
        /// Gets or sets the error detail.
        /// </summary>
        /// <value>
        /// The error detail.
        /// </value>
        [JsonProperty("errorDetail", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ErrorDetail ErrorDetail { get; set; }

        /// <summary>
        /// Gets or sets the assigned by.
        /// </summary>
        /// <value>
        /// The assigned by.
        /// </value>
        [JsonProperty("assignedBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AssignedBy { get; set; }

        /// <summary>
        /// Gets or sets the assigned to.
        /// </summary>
        /// <value>
        /// The assigned to.
        /// </value>
        [JsonProperty("assignedTo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AssignedTo { get; set; }

        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        /// <value>
        /// The created by.
        /// </value>
        [JsonProperty("createdBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets the started at date time.
        /// </summary>
        /// <value>
        /// The started at date time.
        /// </value>
        [JsonProperty("startedAtDateTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string StartedAtDateTime { get; set; }

        /// <summary>
        /// Gets or sets the completed at date time.
        /// </summary>
        /// <value>
        /// The completed at date time.
        /// </value>
        [JsonProperty("completedAtDateTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CompletedAtDateTime { get; set; }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>
        /// The comment.
        /// </value>
        [JsonProperty("comment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets the task details.
        /// </summary>
        /// <value>
        /// The task details.
        /// </value>
        [JsonProperty("taskDetails", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaskDetailsModel TaskDetails { get; set; }
    }
}
