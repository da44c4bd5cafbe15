/*
 * Maps one vendor record from the JSON returned by the vendor endpoints.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Vendor.Models
{
    public class Vendor
    {
        /// <summary>
        /// Required.Always makes Newtonsoft throw when id, name, description or folderId is absent
        /// or null in the JSON.
        /// </summary>
        [JsonProperty("id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }

        [JsonProperty("description", Required = Required.Always)]
        public string Description { get; set; }

        /// <summary>
        /// Optional; with NullValueHandling.Ignore a null value is left out when serializing and
        /// skipped when reading.
        /// </summary>
        [JsonProperty("keyContactId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string KeyContactId { get; set; }

        [JsonProperty("folderId", Required = Required.Always)]
        public string FolderId { get; set; }

        [JsonProperty("permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Permissions { get; set; }

        /// <summary>
        /// Nullable, so a missing flag stays null instead of reading as false.
        /// </summary>
        [JsonProperty("success", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Success { get; set; }

    }



    


}
