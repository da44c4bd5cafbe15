/*
 * Describes the JSON body of a downloaded project: on top of the fields inherited through
 * ProjectSyncDownloadBaseModel, it carries tasks, source and target files, the TQA profile,
 * termbases, language directions, project and file-type settings, and translation-provider cascade
 * items. Newtonsoft.Json maps each property to the key named in its attribute. Every attribute
 * here is optional and uses NullValueHandling.Ignore, so a null property is left out when writing
 * and a JSON null is skipped when reading.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class ProjectModelDownload : ProjectSyncDownloadBaseModel
    {
        [JsonProperty("tasks", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TaskDownloadModel> Tasks { get; set; }

        [JsonProperty("sourceFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<DownloadProjectFile> SourceFiles { get; set; }

        [JsonProperty("targetFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<DownloadProjectFile> TargetFiles { get; set; }

        [JsonProperty("tqaProfile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TQAProfileModel TqaProfile { get; set; }

        [JsonProperty("termbases", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TermbaseInfo> Termbases { get; set; }

        /// <summary>
        /// This uses the same "languageDirections" key as ProjectModelSync but is typed as
        /// ProjectLanguageDirection rather than LanguageDirection, so the two models do not share a
        /// type for this field.
        /// </summary>
        [JsonProperty("languageDirections", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<ProjectLanguageDirection> LanguageDirections { get; set; }

        [JsonProperty("projectSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectSettings ProjectSettings { get; set; }

        [JsonProperty("fileTypeSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FileTypeConfiguration.FileTypeSettings> FileTypeSettings { get; set; }

        [JsonProperty("projectCascadeItem", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TranslationProvider.CascadeItem ProjectCascadeItem { get; set; }

        /// <summary>
        /// Starts as an empty dictionary, so it stays empty rather than null when the JSON omits
        /// the key or sends null. An empty dictionary is not null, so it is still written out as
        /// {}.
        /// </summary>
        [JsonProperty("languageCascadeItems", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, TranslationProvider.CascadeItem> LanguageCascadeItems { get; set; } = 
            new Dictionary<string, TranslationProvider.CascadeItem>();
    }
}
