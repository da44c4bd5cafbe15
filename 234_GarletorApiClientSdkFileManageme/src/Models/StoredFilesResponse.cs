/*
 * Holds the storedFiles list returned by the stream-based UploadFileAsync overloads; it stays null
 * when the key is absent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
    public class StoredFilesResponse
    {
        [JsonProperty("storedFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<StoredFile> StoredFiles { get; set; }
    }
}
