using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Links a termbase to a project, with one source language and a collection of target
    /// languages. Every member is optional. Nulls are left out of the output, so a null
    /// TargetLanguages is not sent at all, while an empty one is sent as an empty array.
    /// </summary>
    public class TermbaseInfo
    {
        /// <summary>
        /// Gets or sets the termbase identifier.
        /// </summary>
        /// <value>
        /// The termbase identifier.
        /// </value>
        [JsonProperty("termbaseId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TermbaseId { get; set; }

        /// <summary>
        /// Gets or sets the source language.
        /// </summary>
        /// <value>
        /// The source language.
        /// </value>
        [JsonProperty("sourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceLanguage { get; set; }

        /// <summary>
        /// Gets or sets the target languages.
        /// </summary>
        /// <value>
        /// The target languages.
        /// </value>
        [JsonProperty("targetLanguages", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> TargetLanguages { get; set; }

        /// <summary>
        /// Defines the mapping between the termbase fields and project termbase entry templates.
        /// </summary>
        [JsonProperty("projectTermbaseEntryTemplateId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProjectTermbaseEntryTemplateId { get; set; }
    }
}
