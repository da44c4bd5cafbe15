using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.ApiClientSdk.StudioBFF.Models.tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// This class is used to give information needed to 
    /// create a Project
    /// </summary>
    public class Project
    {
        /// <summary>
        /// Required.Always makes deserialization throw a JsonSerializationException if the key is
        /// missing or null, and serialization throw if the value is null; a project built without
        /// every required member set cannot be sent.
        /// </summary>
        [JsonProperty("createdBy", Required = Required.Always)]
        public string CreatedBy { get; set; }

        /// <summary>
        /// If something needs to be reviewed.
        /// Can contain project information.
        /// </summary>
        [JsonProperty("description", Required = Required.Always)]
        public string Description { get; set; }

        /// <summary>
        /// Due date of the project.
        /// </summary>
        [JsonProperty("dueDateTime", Required = Required.Default)]
        public string DueDateTime { get; set; }

        /// <summary>
        /// What project should be called.
        /// </summary>
        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }


        /// <summary>
        /// What source language to select when creating
        /// the project.
        /// </summary>
        [JsonProperty("sourceLanguage", Required = Required.Always)]
        public string SourceLanguage { get; set; }

        /// <summary>
        /// What target languages to select when creating
        /// the project.
        /// </summary>
        [JsonProperty("targetLanguages", Required = Required.Always)]
        public ICollection<string> TargetLanguages { get; set; } = new Collection<string>();

        /// <summary>
        /// Status of the project.
        /// </summary>
        [JsonProperty("status", Required = Required.Always)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ProjectStatus Status { get; set; }

        /// <summary>
        /// Id of the project.
        /// </summary>
        [JsonProperty("id", Required = Required.Always)]
        public string Id { get; set; }

        /// <summary>
        /// Information about how many and
        /// how big files are in the project.
        /// </summary>
        [JsonProperty("fileAnalytics", Required = Required.Always)]
        public FileAnalytics FileAnalytics { get; set; }

        /// <summary>
        /// Information about what customer the 
        /// project is intended for.
        /// </summary>
        [JsonProperty("customer", Required = Required.Always)]
        public Customer Customer { get; set; } = new Customer();

        /// <summary>
        /// Indication if the project is in the
        /// cloud or local.
        /// </summary>
        [JsonProperty("location", Required = Required.Always)]
        public string Location { get; set; }

        /// <summary>
        /// When the project was created.
        /// </summary>
        [JsonProperty("createdAtDateTime", Required = Required.Always)]
        public string CreatedAtDateTime { get; set; }

        /// <summary>
        /// Id of the translation profile used 
        /// for the project.
        /// </summary>
        [JsonProperty("translationProfileId", Required = Required.Default)]
        public string TranslationProfileId { get; set; }

        /// <summary>
        /// Name of the translation profile used 
        /// for the project.
        /// </summary>
        [JsonProperty("translationProfileName", Required = Required.Default)]
        public string TranslationProfileName { get; set; }

        /// <summary>
        /// Statistics for the project.
        /// </summary>
        [JsonProperty("projectAnalysisStatistics", Required = Required.Default)]
        public AnalysisStatistics ProjectAnalysisStatistics { get; set; }

        /// <summary>
        /// Account Id of the user.
        /// </summary>
        [JsonProperty("accountId", Required = Required.Always)]
        public string AccountId { get; set; }

        /// <summary>
        /// Short form of the account id, as the account's URLs show it.
        /// </summary>
        [JsonProperty("shortAccountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ShortAccountId { get; set; }
    }
}
