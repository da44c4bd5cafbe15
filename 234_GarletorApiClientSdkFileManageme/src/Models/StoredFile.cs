/*
 * Holds the metadata of one stored file as it is exchanged in JSON with the file service. The
 * request and response models wrap it, and ZipWithStructureAsync returns it directly. Every
 * property is optional and nullable, so a value missing from the JSON stays null. When
 * serializing, null properties are left out, so an update body carries only the fields that were
 * set.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
    public class StoredFile
    {
        [JsonProperty("fileName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileName { get; set; }

        [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("unzipStatus", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UnzipStatus { get; set; }

        [JsonProperty("extension", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Extension { get; set; }

        [JsonProperty("encoding", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Encoding { get; set; }

        /// <summary>
        /// Nullable, so a response without a size reads as null rather than 0, and an unknown size
        /// stays distinct from an empty file.
        /// </summary>
        [JsonProperty("size", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Size { get; set; }

        [JsonProperty("sandbox", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Sandbox { get; set; }

        [JsonProperty("storageOrigin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string StorageOrigin { get; set; }

        [JsonProperty("associatedFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AssociatedFiles> AssociatedFiles { get; set; }

        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Stays null unless the JSON supplies it, so an update sent with it unset carries no
        /// deleted field at all.
        /// </summary>
        [JsonProperty("deleted", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Deleted { get; set; }
    }
}
