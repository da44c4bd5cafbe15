/*
 * Names a termbase template field by id and name; its level and data type arrive as free strings.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
    /// <summary>
    /// A field of a termbase template, by id and name.
    /// </summary>
    public class BasicAttribute
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// A string rather than an enum, so any value the service sends is kept as is, with no
        /// check here.
        /// </summary>
        [JsonProperty("level", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Level { get; set; }

        [JsonProperty("dataType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DataType { get; set; }
    }
}
