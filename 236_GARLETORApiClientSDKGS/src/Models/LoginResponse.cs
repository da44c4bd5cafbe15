/*
 * Token data from a login; three properties are bound to snake_case JSON names such as
 * access_token, while MfaCode keeps its own property name.
 */
using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class LoginResponse
    {
        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }

        [JsonProperty(PropertyName = "expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty(PropertyName = "refresh_token")]
        public string RefreshToken { get; set; }

        public string MfaCode { get; set; }
    }
}
