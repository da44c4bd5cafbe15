/*
 * Pairs a stored file id with a path for zip-with-structure requests; null fields are left out of
 * the JSON.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
  public class FileWithPaths 
  {

        [JsonProperty("path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Path { get; set; }

        [JsonProperty("fileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileId { get; set; }
    }
}
