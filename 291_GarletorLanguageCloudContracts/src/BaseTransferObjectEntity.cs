/*
 * Holds the fields that job and project records share. JobV1, JobV2, ProjectV1 and ProjectV2
 * inherit these fields, so their JSON carries these PascalCase keys next to their own camelCase
 * ones.
 */
using System;
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts
{
    public class BaseTransferObjectEntity
    {
        [JsonProperty(PropertyName = "Id")]
        public string Id { get; set; }

        /// <summary>
        /// Untyped dictionary, so its keys and values come back as plain objects and callers must
        /// cast them.
        /// </summary>
        [JsonProperty(PropertyName = "Links")]
        public IDictionary Links { get; set; }

        /// <summary>
        /// This is a non-nullable DateTime, so a payload without this key leaves DateTime.MinValue
        /// rather than null; the same holds for LastModifiedDate.
        /// </summary>
        [JsonProperty(PropertyName = "CreationDate")]
        public DateTime CreationDate { get; set; }

        [JsonProperty(PropertyName = "LastModifiedDate")]
        public DateTime LastModifiedDate { get; set; }

        [JsonProperty(PropertyName = "Deleted")]
        public bool Deleted { get; set; }

        [JsonProperty(PropertyName = "Version")]
        public long Version { get; set; }

        [JsonProperty(PropertyName = "ApiKeyId")]
        public string ApiKeyId { get; set; }

        [JsonProperty(PropertyName = "AccessControllList")]
        public IList AccessControllList { get; set; }

        [JsonProperty(PropertyName = "Permissions")]
        public int Permissions { get; set; }
    }
}
