/*
 * Describes a path entry by id, location and name.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class Path
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// HasParent is held as a string, not a bool, so callers compare text; it stays null when
        /// absent.
        /// </summary>
        [JsonProperty("hasParent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string HasParent { get; set; }
    }
}
