/*
 * Holds an optional progress figure, which is null when the JSON omits it.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class FileAnalytics
    {
        [JsonProperty("progress", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Progress { get; set; }
    }
}
