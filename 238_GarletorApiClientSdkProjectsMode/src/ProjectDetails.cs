using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Projects.Models
{
    /// <summary>
    /// Request body for creating or updating a project. Name is the only required field: Newtonsoft
    /// throws on serialize or deserialize if it is null or missing. Every other member is left out
    /// when null.
    /// </summary>
    public class ProjectDetails
    {
        
        /// <summary>
        /// Name has to have between 1 and 300 characters
        /// </summary>
        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }

        /// <summary>
        /// Description can have up to 500 characters
        /// </summary>
        [JsonProperty(PropertyName = "description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// An external, uniquely identifying ID. This is not used internally by AMP but can be used to store an external
        /// reference ID from an outside system
        /// </summary>
        [JsonProperty(PropertyName = "externalId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalId { get; set; }

        /// <summary>
        /// Sent as a plain string. Its format is not checked on the client.
        /// </summary>
        [JsonProperty(PropertyName = "projectManager", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProjectManager { get; set; }

        /// <summary>
        /// Same metadata type that ProjectResponse carries. Because ResourceVersion there is a
        /// non-nullable int, it is always written once Metadata is set, as 0 if never assigned.
        /// </summary>
        [JsonProperty(PropertyName = "metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectMetadata Metadata { get; set; }

        /// <summary>
        /// A single Settings object here, while CustomProperties below is a collection of the same
        /// Settings type.
        /// </summary>
        [JsonProperty(PropertyName = "settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Settings Settings { get; set; }

        /// <summary>
        /// Due date of the project; can be used to prioritise work within WelleTix Edge, if configured!
        /// </summary>
        [JsonProperty(PropertyName = "dueDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DueDate { get; set; }

        /// <summary>
        /// Due by date of the project; can be used to prioritise work within WelleTix Edge, if configured!
        /// </summary>
        [JsonProperty(PropertyName = "dueBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DueBy { get; set; }

        /// <summary>
        /// Wanted by property of the project - for display purposes only
        /// </summary>
        [JsonProperty(PropertyName = "wantedBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string WantedBy { get; set; }

        /// <summary>
        /// Delivered by property of the project - for display purposes only
        /// </summary>
        [JsonProperty(PropertyName = "deliveredBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DeliveredBy { get; set; }

        /// <summary>
        /// Email address of the customer for this project; for display purposes only
        /// </summary>
        [JsonProperty(PropertyName = "customerEmail", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CustomerEmail { get; set; }

        /// <summary>
        /// Name of the customer/resource for which this project is created; for display purposes only
        /// </summary>
        [JsonProperty(PropertyName = "customerName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CustomerName { get; set; }

        /// <summary>
        /// Instructions for this project; for display purposes only
        /// </summary>
        [JsonProperty(PropertyName = "instructions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Instructions { get; set; }

        /// <summary>
        /// Created at date-time of the project; for display purposes only
        /// </summary>
        [JsonProperty(PropertyName = "createdAt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedAt { get; set; }

        /// <summary>
        /// Created by, a user identifier; for display purposes only
        /// </summary>
        [JsonProperty(PropertyName = "createdBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Completed at date-time of the project; for display purposes only
        /// </summary>
        [JsonProperty(PropertyName = "completedAt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CompletedAt { get; set; }

        /// <summary>
        /// Completed by, a user identifier; for display purposes only
        /// </summary>
        [JsonProperty(PropertyName = "completedBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CompletedBy { get; set; }
        
        /// <summary>
        /// Archived date-time of the project; for display purposes only
        /// </summary>
        [JsonProperty(PropertyName = "archivedAt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ArchivedAt { get; set; }

        /// <summary>
        /// Archived by, a user identifier; for display purposes only
        /// </summary>
        [JsonProperty(PropertyName = "archivedBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ArchivedBy { get; set; }

        /// <summary>
        /// Nullable int, so it is omitted unless set. ProjectResponse declares the same field as a
        /// plain int, which reads 0 when the service omits it.
        /// </summary>
        [JsonProperty(PropertyName = "isPendingDeletion", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? IsPendingDeletion { get; set; }

        /// <summary>
        /// Language Details 
        /// </summary>
        [JsonProperty(PropertyName = "languageDirections", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageDirection> LanguageDirections { get; set; }

        /// <summary>
        /// Configuration details 
        /// </summary>
        [JsonProperty(PropertyName = "configuration", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectConfigurationDetails Configuration { get; set; }

        /// <summary>
        /// Written and read as the enum member name, not its number, by StringEnumConverter. An
        /// unknown name from the service makes deserialization throw. ProjectResponse keeps origin
        /// as a raw string instead.
        /// </summary>
        [JsonProperty(PropertyName = "origin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ProjectDetailsOrigin? Origin { get; set; }

        /// <summary>
        /// Template configuration
        /// </summary>
        [JsonProperty(PropertyName = "template", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TemplateConfiguration Template { get; set; }

        /// <summary>
        /// Link to the download content endpoint
        /// </summary>
        [JsonProperty(PropertyName = "location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// Typed as Settings, unlike ProjectResponse.CustomProperties, which uses CustomProperty.
        /// Objects read from one model therefore do not carry straight over to the other.
        /// </summary>
        [JsonProperty(PropertyName = "customProperties", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Settings> CustomProperties { get; set; }
    }
}
