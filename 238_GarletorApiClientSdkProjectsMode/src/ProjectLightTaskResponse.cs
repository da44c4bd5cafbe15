using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    /// <summary>
    /// Reduced task view. Value-typed members such as Automatic are never null, and they read false
    /// when the field is absent.
    /// </summary>
    public class ProjectLightTaskResponse
    {
        [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
        
        [JsonProperty(PropertyName = "status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        /// <summary>
        /// Status is a free string rather than an enum, so new status values from the service
        /// deserialize without error.
        /// </summary>
        [JsonProperty(PropertyName = "statusHistory", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<StatusHistory> StatusHistory { get; set; }

        [JsonProperty(PropertyName = "type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "createdAt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedAt { get; set; }

        /// <summary>
        /// If a due date was specified, it will be returned here; otherwise 'null' will be returned. Dates will have the
        /// format: 2017-08-21T08:47:15Z
        /// </summary>
        [JsonProperty(PropertyName = "dueDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DueDate { get; set; }

        /// <summary>
        /// Currently not allowed to be populated by the customer, will return 'null' always!
        /// </summary>
        [JsonProperty(PropertyName = "plannedAssignees", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<PlannedAssignee> PlannedAssignees { get; set; }
        
        [JsonProperty(PropertyName = "languageDirections", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageDirection> LanguageDirections { get; set; }

        /// <summary>
        /// The C# name differs from the JSON name "analysis". Renaming the JSON property breaks
        /// reading.
        /// </summary>
        [JsonProperty(PropertyName = "analysis", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistics AnalysisStatistics { get; set; }

        /// <summary>
        /// If the user's id is in the ownerships array for a task, the task will 
        /// be shown inside 'My Tasks' part of Task Management UI
        /// </summary>
        [JsonProperty(PropertyName = "owner", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Owner Owner { get; set; }

        /// <summary>
        /// A boolean field that indicates whether the task was created automatically
        /// due to project creation from autoCreateTasks marked translation template
        /// </summary>
        [JsonProperty(PropertyName = "automatic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool Automatic { get; set; }

        /// <summary>
        /// Input files needed as input for the task to be completed
        /// </summary>
        [JsonProperty(PropertyName = "inputFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<InputFile> InputFiles { get; set; }

        /// <summary>
        /// Optional metadata object, null when absent.
        /// </summary>
        [JsonProperty(PropertyName = "metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaskMetadata Metadata { get; set; }

        [JsonProperty(PropertyName = "accountUsersWhoRejected", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> AccountUsersWhoRejected { get; set; }


        /// <summary>
        /// Fully qualified type, resolved from the TaskTypes namespace.
        /// </summary>
        [JsonProperty(PropertyName = "taskType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Models.TaskTypes.TaskTypeResponse TaskType { get; set; }

    }
}
