/*
 * Result of activating a sharing token, filled by SharingConverter. The first three members are
 * public fields rather than properties; Json.NET maps them by their JsonProperty names all the
 * same.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing
{
    public class SharingActivationResponse
    {
        [JsonProperty(PropertyName = "authorizationEntityId")]
        public string AuthorizationEntityId;

        [JsonProperty(PropertyName = "authorizedEntityType")]
        public string AuthorizedEntityType;

        [JsonProperty(PropertyName = "authorizedEntityEmail")]
        public string AuthorizedEntityEmail;

        [JsonProperty(PropertyName = "activationId")]
        public string ActivationId { get; set; }

        [JsonProperty(PropertyName = "token")]
        public string Token { get; set; }
    }
}
