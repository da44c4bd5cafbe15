/*
 * Models a project as the service returns it, read and written through Newtonsoft.Json attributes.
 * Only Id is required; every other key may be absent. Members of reference type are left out of
 * the output when null. The bool and int members are always written, because a value type is never
 * null, and a missing or null key leaves them at false or 0. Path names its element type with
 * global:: because, inside this class, the bare name Path would mean the property itself.
 * ProjectResponseWrapper delivers instances under its project key.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Garletor.ApiClientSdk.Core.Models;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class ProjectResponse
    {
        /// <summary>
        /// Required.Always makes deserialization throw a JsonSerializationException when the id key
        /// is missing or null, and makes serialization throw when Id is null.
        /// </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// StringEnumConverter reads and writes the status as the enum member's name rather than
        /// its number. The property is not nullable, so a response without a status leaves it at
        /// the enum's default value instead of null.
        /// </summary>
        [JsonProperty(PropertyName = "status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ProjectDetailsStatus Status { get; set; }

        [JsonProperty(PropertyName = "customerId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CustomerId { get; set; }

        /// <summary>
        /// Each entry is a ProjectStatus. The list is kept apart from the single current Status,
        /// and its order is whatever order the JSON gives.
        /// </summary>
        [JsonProperty(PropertyName = "statusHistory", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<ProjectStatus> StatusHistory { get; set; }

        [JsonProperty(PropertyName = "ragStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RagStatus { get; set; }

        /// <summary>
        /// Carries only the IDs of the linked profiles, pricing model and workflow, whereas
        /// ProjectDetails maps the same key to ProjectConfigurationDetails.
        /// </summary>
        [JsonProperty(PropertyName = "configuration", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectConfiguration Configuration { get; set; }

        [JsonProperty(PropertyName = "languageDirections", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageDirection> LanguageDirections { get; set; }

        /// <summary>
        /// DueBy, WantedBy and DeliveredBy have no NullValueHandling.Ignore. With default
        /// serializer settings a null is therefore written as an explicit JSON null instead of the
        /// key being dropped.
        /// </summary>
        [JsonProperty(PropertyName = "dueBy", Required = Required.Default)]
        public string DueBy { get; set; }

        [JsonProperty(PropertyName = "wantedBy", Required = Required.Default)]
        public string WantedBy { get; set; }

        [JsonProperty(PropertyName = "deliveredBy", Required = Required.Default)]
        public string DeliveredBy { get; set; }

        [JsonProperty(PropertyName = "lastModifiedAt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LastModifiedAt { get; set; }

        [JsonProperty(PropertyName = "permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Permissions { get; set; }
        
        [JsonProperty(PropertyName = "createdAt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedAt { get; set; }

        /// <summary>
        /// Location holds the link only as a string; this model neither resolves nor fetches it.
        /// </summary>
        [JsonProperty(PropertyName = "location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        ///  A list of ids and labels to indicate where the item is located in the context of Studio projects
        /// </summary>
        [JsonProperty(PropertyName = "path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<global::Garletor.ApiClientSdk.Projects.Models.Path> Path { get; set; }

        [JsonProperty(PropertyName = "accountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountId { get; set; }

        [JsonProperty(PropertyName = "analytics", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectAnalytics Analytics { get; set; }

        /// <summary>
        /// User selected Project settings
        /// </summary>
        [JsonProperty(PropertyName = "settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectSettings Settings { get; set; }

        /// <summary>
        /// Provided for frontend compatibility reasons only
        /// Future content is not guaranteed!
        /// !!!Not to be used publicly!!!
        /// </summary>
        [JsonProperty(PropertyName = "metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectMetadata Metadata { get; set; }

        [JsonProperty(PropertyName = "sandbox", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Sandbox { get; set; }

        [JsonProperty(PropertyName = "customerName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CustomerName { get; set; }

        /// <summary>
        /// Kept this for frontend compatibility!
        /// </summary>
        [JsonProperty(PropertyName = "instructions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Instructions { get; set; }

        [JsonProperty(PropertyName = "cost", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Cost Cost { get; set; }
        
        [JsonProperty(PropertyName = "analysisStatistics", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistics AnalysisStatistics { get; set; }

        /// <summary>
        /// CanCancel and the other bool flags below default to false when the key is missing or
        /// null, so a false value cannot tell an absent flag from a real false.
        /// </summary>
        [JsonProperty(PropertyName = "canCancel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CanCancel { get; set; }

        [JsonProperty(PropertyName = "quoteId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string QuoteId { get; set; }

        [JsonProperty(PropertyName = "deleted", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool Deleted { get; set; }

        [JsonProperty(PropertyName = "isOverdue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsOverdue { get; set; }

        /// <summary>
        /// IsOverdue and IsDueDateClose are taken from the response as sent; nothing here derives
        /// them from DueDate.
        /// </summary>
        [JsonProperty(PropertyName = "isDueDateClose", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsDueDateClose { get; set; }

        [JsonProperty(PropertyName = "dueDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DueDate { get; set; }

        [JsonProperty(PropertyName = "createdBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Provided for frontend compatibility reasons only
        /// </summary>
        [JsonProperty(PropertyName = "isPendingDeletion", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int IsPendingDeletion { get; set; }

        [JsonProperty(PropertyName = "statistics", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Statistics Statistics { get; set; }
        
        /// <summary>
        /// Languages and LanguageDirections hold the same element type under different keys, and
        /// each is filled only from its own key.
        /// </summary>
        [JsonProperty(PropertyName = "languages", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageDirection> Languages { get; set; }

        /// <summary>
        /// Files is an int under the files key, not a list of ProjectFile; an absent or null value
        /// reads as 0.
        /// </summary>
        [JsonProperty(PropertyName = "files", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Files { get; set; }

        /// <summary>
        /// Elements here are CustomProperty, whereas ProjectDetails maps the same key to Settings
        /// objects, so the two models do not share one list type.
        /// </summary>
        [JsonProperty(PropertyName = "customProperties", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<CustomProperty> CustomProperties { get; set; }

        [JsonProperty(PropertyName = "customerEmail", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CustomerEmail { get; set; }

        [JsonProperty(PropertyName = "template", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Template Template { get; set; }

        /// <summary>
        /// Origin stays a plain string here, whereas ProjectDetails parses the same key into the
        /// ProjectDetailsOrigin enum through StringEnumConverter. Any value the service sends is
        /// taken as it is, with no conversion.
        /// </summary>
        [JsonProperty(PropertyName = "origin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Origin { get; set; }

        [JsonProperty(PropertyName = "canReschedule", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CanReschedule { get; set; }

        [JsonProperty(PropertyName = "forceOnline", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ForceOnline { get; set; }

        /// <summary>
        /// An external, uniquely identifying ID. This is not used internally by WelleTix Edge but can be used to store an external
        /// reference ID from an outside system
        /// </summary>
        [JsonProperty(PropertyName = "externalId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalId { get; set; }
    }
}
