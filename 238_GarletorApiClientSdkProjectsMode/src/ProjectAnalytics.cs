/*
 * Gathers a project's progress and statistics: counts of tasks, words and files, plus breakdowns
 * per role, language direction, file, task and stage, and a workload summary. Every property is
 * optional, so the class deserializes from any subset of these keys.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class ProjectAnalytics
    {
        /// <summary>
        /// The int counters (progress, task counts, words, files) turn a missing or null key into
        /// 0, so 0 cannot be told apart from no data.
        /// </summary>
        [JsonProperty("progress", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Progress { get; set; }

        [JsonProperty("overdueTasks", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int OverdueTasks { get; set; }

        [JsonProperty("dueDateCloseTasks", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int DueDateCloseTasks { get; set; }

        [JsonProperty("errorTasks", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int ErrorTasks { get; set; }

        [JsonProperty("words", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Words { get; set; }

        /// <summary>
        /// Each list stays null, not empty, when its key is absent, so iterate only after a null
        /// check.
        /// </summary>
        [JsonProperty("fileStatistics", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FileStatistic> FileStatistics { get; set; }

        [JsonProperty("languageDirectionProgressList", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageDirectionProgress> LanguageDirectionProgressList { get; set; }

        /// <summary>
        /// SourceFiles here is a count, unlike FilesResponse.SourceFiles, which holds file objects
        /// under the same key name.
        /// </summary>
        [JsonProperty("sourceFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int SourceFiles { get; set; }

        [JsonProperty("sourceWords", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int SourceWords { get; set; }

        [JsonProperty("fileProgressList", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FileProgress> FileProgressList { get; set; }

        [JsonProperty("taskProgressList", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TaskProgress> TaskProgressList { get; set; }

        [JsonProperty("stageStatisticsList", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<StageStatistics> StageStatisticsList { get; set; }

        [JsonProperty("taskStatistics", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TaskStatistic> TaskStatistics { get; set; }

        /// <summary>
        /// A single WorkloadStatistic object, while the other statistics properties are lists.
        /// </summary>
        [JsonProperty("workloadStatistics", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public WorkloadStatistic WorkloadStatistics { get; set; }

        [JsonProperty("files", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Files { get; set; }
    }
}
