using Newtonsoft.Json;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.Authentication.RequestModels
{
	/// <summary>
	/// Represents the request to create an access token by using a refresh token.
	/// </summary>
	internal class RefreshTokenRequest
    {
		/// <summary>
		/// The refresh token.
		/// </summary>
		[JsonProperty(PropertyName = "refresh_token")]
        public string RefreshToken { get; set; }

		/// <summary>
		/// The Application identifier in Auth0.
		/// </summary>
		[JsonProperty(PropertyName = "client_id")]
        public string ClientId { get; set; }

		/// <summary>
		/// The method used to refresh an access token, which in this case is 'refresh_token'.
		/// </summary>
		[JsonProperty(PropertyName = "grant_type")]
        public string GrandType { get; set; }

        /// <summary>
        /// The scope of the new access token.
        /// </summary>
        [JsonProperty(PropertyName = "scope")]
        public string Scope { get; set; }
    }
}
