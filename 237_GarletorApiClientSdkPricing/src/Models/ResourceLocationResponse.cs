/*
 * One entry in a location hierarchy. It gives the entry's id and name, the parent's id, and a flag
 * for whether a parent exists. All fields are optional.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Location of a resource in the location hierarchy.
    /// </summary>
    public class ResourceLocationResponse
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Null when the JSON omits it. HasParent is a separate field that is not computed from
        /// this one.
        /// </summary>
        [JsonProperty("parentLocationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ParentLocationId { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// A nullable bool, so its three states are true, false, and absent.
        /// </summary>
        [JsonProperty("hasParent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasParent { get; set; }
    }
}
