/*
 * Result model with a nullable success flag, which is null when the field is absent.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
  public class GenericResponse 
  {

        [JsonProperty("success", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Success { get; set; }
    }
}
