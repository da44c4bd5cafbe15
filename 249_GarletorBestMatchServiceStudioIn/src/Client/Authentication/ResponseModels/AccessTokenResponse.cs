using Newtonsoft.Json;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.Authentication.ResponseModels
{
	/// <summary>
	/// Represents the response from a request to retrieve an access token.
	/// </summary>
	public class AccessTokenResponse
    {
		/// <summary>
		/// The access token to make calls to the API.
		/// </summary>
		[JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }

		/// <summary>
		/// The refresh token that can be used to obtain new access tokens.
		/// </summary>
		[JsonProperty(PropertyName = "refresh_token")]
        public string RefreshToken { get; set; }

		/// <summary>
		/// The id token to access info about the connected user.
		/// </summary>
		[JsonProperty(PropertyName = "id_token")]
        public string IdToken { get; set; }

		/// <summary>
		/// The type of the access token.
		/// </summary>
		[JsonProperty(PropertyName = "token_type")]
        public string TokenType { get; set; }
    }
}
