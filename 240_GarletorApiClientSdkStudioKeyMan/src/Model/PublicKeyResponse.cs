/*
 * Public key parts kept as strings and bound to the JSON fields "modulus" and "exponent".
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioKeyManagement.Model
{
  public class PublicKeyResponse
  {
    [JsonProperty("modulus")]
    public string Modulus { get; set; }

    [JsonProperty("exponent")]
    public string Exponent { get; set; }
  }
}
