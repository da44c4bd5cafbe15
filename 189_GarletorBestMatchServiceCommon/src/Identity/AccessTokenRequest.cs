/*
 * Body of an OAuth authorization-code token request, serialized by Json.NET under the names code,
 * redirect_uri, client_id, code_verifier and grant_type. The property GrandType is the one mapped
 * to grant_type.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Core.Models;

namespace Garletor.BestMatchService.Common.Identity
{
    public class AccessTokenRequest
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
