/*
 * Describes one task type as the projects service returns it, read from JSON with Newtonsoft.Json.
 * Enum fields travel as member names through StringEnumConverter. Every field is optional and
 * nullable, so a field missing from the reply stays null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Projects.Models.TaskTypes
{
    /// <summary>
    /// A task type as the projects service lists it.
    /// </summary>
    public class TaskTypeResponse
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("key", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Key { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// Scope arrives as the name of a TaskTypeScope member. Because the enum is nullable, a
        /// null or missing value stays null rather than falling back to the enum's first member.
        /// </summary>
        [JsonProperty("scope", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public TaskTypeScope? Scope { get; set; }

        [JsonProperty("requiredServiceType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public TaskTypeRequiredServiceType? RequiredServiceType { get; set; }

        /// <summary>
        /// Custom and Automatic are nullable, so an absent flag is null, not false.
        /// </summary>
        [JsonProperty("custom", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Custom { get; set; }

        [JsonProperty("automatic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Automatic { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }
    }
}
