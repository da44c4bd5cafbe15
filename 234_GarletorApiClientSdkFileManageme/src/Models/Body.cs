/*
 * Request body for ZipWithStructureAsync: one FileWithPaths entry and a zip name, each left out of
 * the JSON when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
  public class Body 
  {

        [JsonProperty("fileWithPaths", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FileWithPaths FileWithPaths { get; set; }

        [JsonProperty("zipName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ZipName { get; set; }
    }
}
