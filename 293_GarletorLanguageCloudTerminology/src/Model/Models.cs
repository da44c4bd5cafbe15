/*
 * Data shapes for API errors and for a project's termbase configuration. Only the properties
 * without JsonIgnore are read from or written to JSON. The ignored ones hold runtime state filled
 * in elsewhere.
 */
using Newtonsoft.Json;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;
using Garletor.TranslationResourcesApi.TB;
using System.Collections.Generic;
using System.Globalization;
using System.Net;

namespace Garletor.LanguageCloud.TerminologyProvider.Model
{
    public class Error
    {
        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "statusCode")]
        public HttpStatusCode? StatusCode { get; set; }
    }

    public class ProjectTermbase
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonIgnore]
        public string TermbaseName { get; set; }

        /// <summary>
        /// This property is get-only and starts empty, so callers add cultures to the existing list
        /// rather than replacing it.
        /// </summary>
        [JsonIgnore]
        public List<CultureInfo> Languages { get; } = new List<CultureInfo>();

        [JsonProperty(PropertyName = "sharingToken")]
        public string SharingToken { get; set; }

        [JsonProperty(PropertyName = "tenant")]
        public string Tenant { get; set; }

        [JsonProperty(PropertyName = "disabled")]
        public bool Disabled { get; set; }

        [JsonIgnore]
        public bool Revoked { get; set; }

        /// <summary>
        /// Available is derived, not stored. It is true only when the termbase is neither disabled
        /// nor revoked; for example, Disabled=false with Revoked=true gives false.
        /// </summary>
        [JsonIgnore]
        public bool Available { get => !Disabled && !Revoked; }

        [JsonIgnore]
        public bool CanShare { get; set; }

        [JsonIgnore]
        public bool IsReadOnly { get; set; }
        
        [JsonIgnore]
        public List<ConceptTemplate> ConceptTemplates { get; set; }
    }

    public class ProjectTermbases
    {
        /// <summary>
        /// The default termbase is named by id, which is matched against the Id of an entry in
        /// Termbases.
        /// </summary>
        [JsonProperty(PropertyName = "defaultTermbaseId")]
        public string DefaultTermbaseId { get; set; }

        [JsonProperty(PropertyName = "termbases")]
        public List<ProjectTermbase> Termbases { get; set; }
    }
}
