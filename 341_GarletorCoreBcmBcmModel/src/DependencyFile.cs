using System;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// A file that a converted file needs besides itself.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class DependencyFile : MetadataContainer
    {
        public DependencyFile()
        {
        }

        public DependencyFile(string id)
        {
            Id = id;
        }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("originalFilePath")]
        public string OriginalFilePath { get; set; }

        [JsonProperty("originalLastChangeDate")]
        public DateTime? OriginalLastChangeDate { get; set; }

        [JsonProperty("pathRelativeToConverted")]
        public string PathRelativeToConverted { get; set; }

        [JsonProperty("usage")]
        public DependencyFileUsage Usage { get; set; }

        [JsonProperty("linkage")]
        public DependencyFileLinkage Linkage { get; set; }

        /// <summary>
        /// Where the file is kept (for <see cref="Provider"/>).
        /// </summary>
        [JsonProperty("location", NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// What keeps the file (e.g. a storage service).
        /// </summary>
        [JsonProperty("provider", NullValueHandling = NullValueHandling.Ignore)]
        public string Provider { get; set; }

        /// <summary>
        /// The content of the file, base64 encoded, or null when only a reference is kept.
        /// </summary>
        [JsonProperty("embeddedContent", NullValueHandling = NullValueHandling.Ignore)]
        public string EmbeddedContent { get; set; }
    }
}
