/*
 * Wraps one file returned under the sourceFile key; SourceFile stays null when that key is
 * missing.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class FileResponse
    {
        [JsonProperty("sourceFile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FileResponseDetails SourceFile { get; set; }
    }
}
