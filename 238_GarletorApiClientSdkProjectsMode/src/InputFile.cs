/*
 * Points at one input file by file id, version id and a type string; all three are optional and
 * left out when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class InputFile
    {
        [JsonProperty("fileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileId { get; set; }

        [JsonProperty("fileVersionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileVersionId { get; set; }

        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }
    }
}
