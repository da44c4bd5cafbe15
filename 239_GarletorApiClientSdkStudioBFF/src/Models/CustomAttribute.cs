/*
 * Carries a custom attribute's internal name, display name, type and list of string values as
 * JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// A custom attribute of a project, with its values.
    /// </summary>
    public class CustomAttribute
    {
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("displayName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName { get; set; }

        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public CustomAttributeTypeEnum Type { get; set; }

        /// <summary>
        /// Values holds strings whatever Type says, so a caller must convert them itself. The list
        /// is null when the field is absent.
        /// </summary>
        [JsonProperty("values", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Values { get; set; }
    }
}
