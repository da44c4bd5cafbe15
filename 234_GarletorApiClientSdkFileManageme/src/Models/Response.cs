/*
 * Result of AdminDeleteStoredFilesAsync: a nullable success flag, null if absent.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
  public class Response 
  {

        [JsonProperty("success", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Success { get; set; }
    }
}
