using Newtonsoft.Json;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.Authentication.RequestModels
{
	/// <summary>
	/// The request body sent to the revoke endpoint; the refresh token is serialized under the
	/// "token" key.
	/// </summary>
	internal class RevokeRefreshTokenRequest
    {
		/// <summary>
		/// The Application identifier in Auth0.
		/// </summary>
		[JsonProperty(PropertyName = "client_id")]
        public string ClientId { get; set; }

		/// <summary>
		/// The refresh token.
		/// </summary>
		[JsonProperty(PropertyName = "token")]
        public string RefreshToken { get; set; }

		/// <summary>
		/// The API key.
		/// </summary>
		[JsonProperty(PropertyName = "client_secret")]
        public string ClientSecret { get; set; }
    }
}
