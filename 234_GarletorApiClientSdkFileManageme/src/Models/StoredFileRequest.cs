/*
 * Wraps one StoredFile under a storedFile key as the body of UpdateStoredFileAsync.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
    public class StoredFileRequest
    {
        [JsonProperty("storedFile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public StoredFile StoredFile { get; set; }
    }
}
