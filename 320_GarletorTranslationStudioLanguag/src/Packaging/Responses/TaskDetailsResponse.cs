/*
 * Data shapes for deserializing a task details JSON response with Newtonsoft.Json.
 * TaskDetailsResponse wraps a single Task, which nests status history entries, language
 * directions, word statistics and metadata about the project and file. Each property maps to a
 * camelCase JSON key through JsonProperty, so the C# names can change without changing the wire
 * format. Properties typed object take whatever token arrives (a JObject, JArray, primitive or
 * null), so callers must inspect them before use.
 */
using Newtonsoft.Json;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Packaging.Responses
{
    public class TaskDetailsResponse
    {
        [JsonProperty("task")]
        public Task Task { get; set; }
    }

    /// <summary>
    /// This Task is the response type, not System.Threading.Tasks.Task; a file that imports both
    /// namespaces needs an alias to tell them apart.
    /// </summary>
    public class Task
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("statusHistory")]
        public StatusHistory[] StatusHistory { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// DateTimeOffset keeps the offset from the JSON timestamp. A missing key leaves the
        /// default value, and a JSON null fails deserialization because the type is not nullable.
        /// </summary>
        [JsonProperty("creationDate")]
        public DateTimeOffset CreationDate { get; set; }

        [JsonProperty("dueDate")]
        public object DueDate { get; set; }

        [JsonProperty("dueBy")]
        public object DueBy { get; set; }

        [JsonProperty("assignedTo")]
        public string[] AssignedTo { get; set; }

        [JsonProperty("languageDirections")]
        public LanguageDirection[] LanguageDirections { get; set; }

        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }

        [JsonProperty("actions")]
        public string[] Actions { get; set; }

        [JsonProperty("metadata")]
        public Metadata Metadata { get; set; }

        [JsonProperty("permissions")]
        public string[] Permissions { get; set; }

        [JsonProperty("accessGrants")]
        public object AccessGrants { get; set; }

        [JsonProperty("tabs")]
        public string[] Tabs { get; set; }

        [JsonProperty("detailedStatistics")]
        public object DetailedStatistics { get; set; }

        [JsonProperty("analysisStatistics")]
        public object AnalysisStatistics { get; set; }
    }

    public class LanguageDirection
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("sourceLanguage")]
        public string SourceLanguage { get; set; }

        [JsonProperty("targetLanguage")]
        public string TargetLanguage { get; set; }

        [JsonProperty("settings")]
        public Settings Settings { get; set; }
    }

    /// <summary>
    /// Has no properties, so any keys inside settings are ignored during deserialization; only
    /// whether the object was present is recorded.
    /// </summary>
    public class Settings
    {
    }

    public class Metadata
    {
        /// <summary>
        /// A missing key deserializes to 0, the same as a reported zero.
        /// </summary>
        [JsonProperty("numberOfFiles")]
        public long NumberOfFiles { get; set; }

        [JsonProperty("sourceFileDownloadUrl")]
        public string SourceFileDownloadUrl { get; set; }

        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("targetFileId")]
        public string TargetFileId { get; set; }

        [JsonProperty("customerEmail")]
        public object CustomerEmail { get; set; }

        [JsonProperty("projectDescription")]
        public string ProjectDescription { get; set; }

        [JsonProperty("projectQuoteId")]
        public object ProjectQuoteId { get; set; }

        [JsonProperty("projectName")]
        public string ProjectName { get; set; }

        [JsonProperty("projectId")]
        public string ProjectId { get; set; }

        [JsonProperty("customerName")]
        public string CustomerName { get; set; }
    }

    public class Statistics
    {
        /// <summary>
        /// The word counts are long. Absent values deserialize to 0, so a missing count cannot be
        /// told apart from a real zero.
        /// </summary>
        [JsonProperty("totalWords")]
        public long TotalWords { get; set; }

        [JsonProperty("doneWords")]
        public long DoneWords { get; set; }

        [JsonProperty("remainingWords")]
        public long RemainingWords { get; set; }
    }

    /// <summary>
    /// Each entry records a transition between two states, with its timestamp and the status and by
    /// values sent alongside it.
    /// </summary>
    public class StatusHistory
    {
        [JsonProperty("from")]
        public string From { get; set; }

        [JsonProperty("to")]
        public string To { get; set; }

        [JsonProperty("timestamp")]
        public DateTimeOffset Timestamp { get; set; }

        [JsonProperty("by")]
        public string By { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }
}
