/*
 * Request body for an OAuth 2.0 authorization-code grant with a PKCE code verifier. Json.NET
 * writes the properties under the snake_case names shown.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Identity
{
    internal class AccessTokenRequest
    {
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "redirect_uri")]
        public string RedirectUri { get; set; }

        [JsonProperty(PropertyName = "client_id")]
        public string ClientId { get; set; }

        [JsonProperty(PropertyName = "code_verifier")]
        public string CodeVerifier { get; set; }

        [JsonProperty(PropertyName = "grant_type")]
        public string GrandType { get; set; }
    }
}
