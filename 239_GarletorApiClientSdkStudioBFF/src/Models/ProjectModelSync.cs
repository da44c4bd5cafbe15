/*
 * Describes the JSON body of a project sync: the shared base fields plus tasks, source and target
 * files, TQA profile, language directions and termbases, all optional and dropped from output when
 * null. Compared with ProjectModelDownload it has no project settings, file-type settings or
 * cascade items, and its language directions use LanguageDirection.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class ProjectModelSync : ProjectSyncDownloadBaseModel
    {
        [JsonProperty("tasks", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TaskDownloadModel> Tasks { get; set; }

        [JsonProperty("sourceFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<DownloadProjectFile> SourceFiles { get; set; }

        [JsonProperty("targetFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<DownloadProjectFile> TargetFiles { get; set; }

        [JsonProperty("tqaProfile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TQAProfileModel TqaProfile { get; set; }

        [JsonProperty("languageDirections", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageDirection> LanguageDirections { get; set; }

        [JsonProperty("termbases", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TermbaseInfo> Termbases { get; set; }
    }
}
