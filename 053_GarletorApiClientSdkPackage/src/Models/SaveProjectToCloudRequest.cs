using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Package.Models
{
    /// <summary>
    /// SaveProjectToCloudRequest.
    /// </summary>
    public class SaveProjectToCloudRequest
    {   
        /// <summary>
        /// Gets or sets storedFileId.
        /// </summary>
        [JsonProperty(PropertyName = "storedFileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string StoredFileId { get; set; }

        /// <summary>
        /// Gets or sets name.
        /// </summary>
        [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets dueBy.
        /// </summary>
        [JsonProperty(PropertyName = "dueBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DueBy { get; set; }

        /// <summary>
        /// Gets or sets location.
        /// </summary>
        [JsonProperty(PropertyName = "location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets template.
        /// </summary>
        [JsonProperty(PropertyName = "template", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Template { get; set; }

        /// <summary>
        /// Gets or sets configuration.
        /// </summary>
        [JsonProperty(PropertyName = "configuration", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectConfigurationDetails Configuration { get; set; }

        /// <summary>
        /// Gets or sets language directions.
        /// </summary>
        [JsonProperty(PropertyName = "languageDirections", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageDirection> LanguageDirections { get; set; }     
        
        /// <summary>
        /// Gets or sets a dictionary of setting for json file types.
        /// </summary>
        [JsonProperty(PropertyName = "jsonFileTypeSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public IDictionary<string, string> JsonFileTypeSettings { get; set; }
    }
}
