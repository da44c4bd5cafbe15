/*
 * Body for SetStoredFileAsDoneAsync carrying an optional accountId, omitted from the JSON when
 * null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
  public class PermanentFileRequest 
  {

        [JsonProperty("accountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountId { get; set; }
    }
}
