/*
 * Describes one shared resource: its id, resource id, type, name, owning tenant and metadata, each
 * kept as plain strings, plus its sharing tokens.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing
{
    public class RemoteItemsResponse
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "resourceId")]
        public string ResourceId { get; set; }

        [JsonProperty(PropertyName = "resourceType")]
        public string ResourceType { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "resourceTenant")]
        public string ResourceTenant { get; set; }

        [JsonProperty(PropertyName = "metadata")]
        public string Metadata { get; set; }

        /// <summary>
        /// One item can carry several token entries, each with its own permissions and expiry.
        /// </summary>
        [JsonProperty(PropertyName = "sharingTokenInformation")]
        public List<SharingTokenInformation> SharingTokenInformation { get; set; }
    }
}
