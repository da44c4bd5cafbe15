/*
 * Describes a file tied to a BCM document by its id, name, storage location, provider and usage,
 * as JSON whose null strings are dropped on write.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// A file a BCM document depends on (a skeleton, a preview…), its content embedded as base64 when downloaded.
    /// </summary>
    public class DependencyFile
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        [JsonProperty("provider", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Provider { get; set; }

        [JsonProperty("usage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Usage { get; set; }

        /// <summary>
        /// EmbeddedContent is a string that holds base64 text, so callers decode it themselves to
        /// get bytes. It is null when the field is absent.
        /// </summary>
        [JsonProperty("embeddedContent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EmbeddedContent { get; set; }
    }
}
