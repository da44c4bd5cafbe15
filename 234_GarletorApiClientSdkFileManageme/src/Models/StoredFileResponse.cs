/*
 * Reads one StoredFile from a storedFile key; get, update, upload and zip calls return it.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
    public class StoredFileResponse
    {
        [JsonProperty("storedFile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public StoredFile StoredFile { get; set; }
    }
}
