/*
 * Holds the fields of an OAuth 2.0 authorization-code token request, each bound by Json.NET to its
 * snake_case wire name.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchService.Contracts.Identity
{
    public class AccessTokenRequest
    {
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "redirect_uri")]
        public string RedirectUri { get; set; }
        
        [JsonProperty(PropertyName = "client_id")]
        public string ClientId { get; set; }

        /// <summary>
        /// Goes out as code_verifier alongside Code, for servers that pair the code with a
        /// verifier.
        /// </summary>
        [JsonProperty(PropertyName = "code_verifier")]
        public string CodeVerifier { get; set; }

        /// <summary>
        /// Callers set it as GrandType; on the wire it is grant_type.
        /// </summary>
        [JsonProperty(PropertyName = "grant_type")]
        public string GrandType { get; set; }
    }
}
