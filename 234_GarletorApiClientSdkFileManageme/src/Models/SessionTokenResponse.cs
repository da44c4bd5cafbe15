/*
 * Result of CreateUploadTokenAsync holding the token string, null if the reply lacks one.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
  public class SessionTokenResponse 
  {

        [JsonProperty("token", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Token { get; set; }
    }
}
