/*
 * Describes one file of a project as Newtonsoft.Json carries it, mapping each camel-case key to a
 * property. No property here is required, and every attribute sets NullValueHandling.Ignore.
 * Serializing an instance therefore writes only the members that hold a value. Deserializing
 * leaves absent or null keys at null. Nullable value types such as Words and Batch keep a missing
 * number apart from zero. ProjectFilesResponse gathers instances of this class in its Items list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class ProjectFile
    {
        [JsonProperty(PropertyName = "id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "languageCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LanguageCode { get; set; }

        /// <summary>
        /// Multilingual and Bilingual CSV files are for translation UI retrofit workflows
        /// </summary>
        [JsonProperty(PropertyName = "type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectFileType? Type { get; set; }

        /// <summary>
        /// Type and Role are nullable enums with no converter on the property, unlike the Status of
        /// ProjectResponse, which sets StringEnumConverter. How their values are written therefore
        /// depends on the serializer settings and on the enum types themselves. A null value leaves
        /// the key out.
        /// </summary>
        [JsonProperty(PropertyName = "role", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectFileRole? Role { get; set; }

        [JsonProperty(PropertyName = "status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty(PropertyName = "analytics", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FileAnalytics Analytics { get; set; }

        /// <summary>
        /// Words is nullable, so a file whose JSON has no word count reads as null rather than 0,
        /// and a null count is omitted when writing.
        /// </summary>
        [JsonProperty(PropertyName = "words", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Words { get; set; }

        [JsonProperty(PropertyName = "task", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public GeneralTaskResponse Task { get; set; }

        /// <summary>
        /// Link to the download content endpoint
        /// </summary>
        [JsonProperty(PropertyName = "location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }
        
        [JsonProperty(PropertyName = "permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Permissions { get; set; }

        [JsonProperty(PropertyName = "batch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Batch { get; set; }

        /// <summary>
        /// LatestFileVersion and FileVersions share the FileVersionWithStatistics type. Nothing in
        /// this model links the single value to any entry of the list.
        /// </summary>
        [JsonProperty(PropertyName = "latestFileVersion", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FileVersionWithStatistics LatestFileVersion { get; set; }

        [JsonProperty(PropertyName = "fileVersions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FileVersionWithStatistics> FileVersions { get; set; }

        [JsonProperty(PropertyName = "fileType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FileTypeInfo FileType { get; set; }

        /// <summary>
        /// Path is a plain list of strings here, unlike the Path of ProjectResponse, which holds
        /// Path objects.
        /// </summary>
        [JsonProperty(PropertyName = "path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Path { get; set; }
        
        /// <summary>
        /// An external, uniquely identifying ID. This is not used internally WelleTix Edge but can be used to store an external
        /// reference ID from an outside system
        /// </summary>
        [JsonProperty(PropertyName = "externalId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ExternalId { get; set; }
    }
}
