/*
 * Maps the JSON "token" field of a response onto Token through Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Authentication.AuthenticationModel
{
    public class TokenResponse
    {
        [JsonProperty(PropertyName = "token")]
        public string Token { get; set; }
    }
}
