/*
 * One per-role file count in project analytics: the role travels as its enum name, and a missing
 * or null count reads as 0.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class FileStatistic
    {
        [JsonProperty("role", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public FileRole Role { get; set; }

        [JsonProperty("count", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Count { get; set; }
    }
}
