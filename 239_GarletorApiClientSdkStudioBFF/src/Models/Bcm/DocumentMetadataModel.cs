/*
 * Holds a BCM document's version, origin, time stamp and dependency files as the service returns
 * them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Metadata of a BCM document as the service returns it, with its dependency files.
    /// </summary>
    public class DocumentMetadataModel
    {
        [JsonProperty("version", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Version { get; set; }

        [JsonProperty("origin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Origin { get; set; }

        /// <summary>
        /// TimeStamp is kept as a string here, unlike Timestamp in BcmDocumentMetadataExpanded,
        /// which is a DateTime.
        /// </summary>
        [JsonProperty("timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TimeStamp { get; set; }

        /// <summary>
        /// DependencyFiles stays null when the reply has no such field, so check for null before
        /// iterating.
        /// </summary>
        [JsonProperty("dependencyFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<DependencyFile> DependencyFiles { get; set; }
    }
}
