/*
 * Shapes a project for downloading, carrying task download models and download file entries in
 * place of the plain task and light file types. Like the detailed model it adds only optional
 * members, so the base class's Required.Always fields still decide whether deserialization
 * succeeds.
 */
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioBFF.Models.FileTypeConfiguration;
using Garletor.ApiClientSdk.StudioBFF.Models.tasks;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// This class is used to download all task-files easily
    /// </summary>
    public class DownloadProject : Project
    {
        /// <summary>
        /// Uses the same "tasks" key as DetailedProject but a different element type,
        /// TaskDownloadModel.
        /// </summary>
        [JsonProperty("tasks", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TaskDownloadModel> Tasks { get; set; }

        /// <summary>
        /// Source and target files use DownloadProjectFile entries where DetailedProject uses
        /// LightFile.
        /// </summary>
        [JsonProperty("sourceFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<DownloadProjectFile> SourceFiles { get; set; }

        [JsonProperty("targetFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<DownloadProjectFile> TargetFiles { get; set; }

        [JsonProperty("tqaProfile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TQAProfileModel TqaProfile { get; set; }

        [JsonProperty("idMapping", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public IdMapping IdMapping { get; set; }

        /// <summary>
        /// Has no JsonProperty attribute, so serializer defaults govern its JSON name and null
        /// handling.
        /// </summary>
        public ICollection<ProjectLanguageDirection> LanguageDirections { get; set; }

        /// <summary>
        /// Configuration settings to read, write, and validate content of files in various formats 
        /// </summary>
        [JsonProperty("fileTypeSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FileTypeSettings> FileTypeSettings { get; set; }

        [JsonProperty("accountUsers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AccountUser> AccountUsers { get; set; }
    }
}
