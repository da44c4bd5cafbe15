/*
 * Adds the full originating task to a stored version, next to the OriginatingTaskId inherited from
 * FileVersion.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class FileVersionDetails : FileVersion
    {
        [JsonProperty("originatingTask", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public GeneralTaskResponse OriginatingTask { get; set; }
    }
}
