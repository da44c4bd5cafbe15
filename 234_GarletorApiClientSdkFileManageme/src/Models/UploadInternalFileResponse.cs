/*
 * Holds what UploadFileInternalAsync returns: the new file's id and a download URL, each left null
 * when the JSON omits it.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
    public class UploadInternalFileResponse
    {
        [JsonProperty("downloadUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DownloadUrl { get; set; }

        [JsonProperty("fileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileId { get; set; }
    }
}
