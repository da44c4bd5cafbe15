/*
 * Describes one version of a file: where to fetch it, its type, comment, settings and metadata,
 * its status history and its number.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{

    public class FileLatestVersion
    {
        [JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectSettings Settings { get; set; }
        [JsonProperty("fileUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileUrl { get; set; }
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }
        [JsonProperty("comment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Comment { get; set; }
        [JsonProperty("metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectMetadata MetaData { get; set; }
        /// <summary>
        /// DeleteEnabled and Number are non-nullable, so a missing key reads as false or 0, and
        /// both are always written.
        /// </summary>
        [JsonProperty("deleteEnabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool DeleteEnabled { get; set; }
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
        /// <summary>
        /// Status history as a plain list of strings, kept in the order received.
        /// </summary>
        [JsonProperty("statusHistory", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> StatusHistory { get; set; }

        /// <summary>
        /// The lowercase property name differs from its neighbours, but the JSON key comes from the
        /// attribute, so renaming the property leaves the wire name unchanged.
        /// </summary>
        [JsonProperty("originatingTaskId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string originatingTaskId { get; set; }
        /// <summary>
        /// Typed object, so Json.NET stores a JSON object here as a JObject rather than a
        /// FileAnalytics. Convert it explicitly to read its fields.
        /// </summary>
        [JsonProperty("analytics", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object Analytics { get; set; }
        [JsonProperty("number", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Number { get; set; }
    }
}
