/*
 * Custom property as returned by the service, with the same string fields as CustomProperty plus a
 * list of context strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class CustomPropertyResponse
    {
        [JsonProperty("key", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Key { get; set; }
        /// <summary>
        /// Value is object, so Json.NET fills it with whatever shape arrives. Scalars arrive as
        /// primitives, with a number as long or double rather than int, and objects or arrays
        /// arrive as JObject or JArray. Callers must type-check before casting.
        /// </summary>
        [JsonProperty("value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object Value { get; set; }
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
        [JsonProperty("context", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Context { get; set; }
    }
}
