/*
 * Extends the base project with its tasks, source and target files, account users, termbases,
 * quality profile, id mapping and settings, for Json.NET to read or write. Each added member is
 * optional, but the inherited base members marked Required.Always are still checked. Deserializing
 * therefore fails if any of those base fields is missing, while absent extras simply stay null.
 */
using System;
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioBFF.Models.FileTypeConfiguration;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models.tasks;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// This class is used to store a Project with all tasks and info
    /// </summary>
    public class DetailedProject : Project
    {
        /// <summary>
        /// Null collections are left out when serializing, and a JSON null leaves the property
        /// unset rather than assigning null.
        /// </summary>
        [JsonProperty("tasks", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<Task> Tasks { get; set; }

        /// <summary>
        /// Configuration settings to read, write, and validate content of files in various formats 
        /// </summary>
        [JsonProperty("fileTypeSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FileTypeSettings> FileTypeSettings { get; set; }

        /// <summary>
        /// Marked obsolete, so code using it gets a compiler warning. It is read and written
        /// separately from Termbases, so the two lists are not kept in step.
        /// </summary>
        [Obsolete("Please use TermbaseInfo instead")]
        [JsonProperty("termbasesIds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> TermbasesIds { get; set; }

        /// <summary>
        /// Additional project settings.
        /// </summary>
        [JsonProperty("projectSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectSettings ProjectSettings { get; set; }

        [JsonProperty("sourceFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LightFile> SourceFiles { get; set; }

        [JsonProperty("targetFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LightFile> TargetFiles { get; set; }

        [JsonProperty("accountUsers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AccountUser> AccountUsers { get; set; }

        [JsonProperty("termbases", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TermbaseInfo> Termbases { get; set; }

        [JsonProperty("tqaProfile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TQAProfileModel TqaProfile { get; set; }

        [JsonProperty("idMapping", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public IdMapping IdMapping { get; set; }

        /// <summary>
        /// Has no JsonProperty attribute, so its JSON name and null handling come from the
        /// serializer's defaults, not the explicit settings the other members state.
        /// </summary>
        public ICollection<ProjectLanguageDirection> LanguageDirections { get; set; }
    }
}
