/*
 * Describes a task type definition as JSON; every key is optional when read, and null values are
 * omitted when written.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class TaskType
    {
        [JsonProperty("systemKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SystemKey { get; set; }

        [JsonProperty("accountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountId { get; set; }

        [JsonProperty("key", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Key { get; set; }

        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// As a plain bool this is always written and reads as false when absent, whereas
        /// TaskDetailsModel holds the same key as bool? and drops it when unknown.
        /// </summary>
        [JsonProperty("isLocallyExecutable", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsLocallyExecutable { get; set; }

        /// <summary>
        /// Being nullable, null here means the flag was not sent; it is then left out of the
        /// output, which keeps it distinct from an explicit false.
        /// </summary>
        [JsonProperty("custom", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Custom { get; set; }

        [JsonProperty("automatic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Automatic { get; set; }

        /// <summary>
        /// This stays null when no "outcomes" key is sent.
        /// </summary>
        [JsonProperty("outcomes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<CustomOutcomeModel> Outcomes { get; set; }
    }
}
