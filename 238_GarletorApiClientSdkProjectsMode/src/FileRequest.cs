/*
 * Request wrapper holding the source file details. sourceFile is omitted when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class FileRequest
    {
        [JsonProperty("sourceFile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FileRequestDetails SourceFile { get; set; }
    }
}
