using Newtonsoft.Json;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.Authentication.RequestModels
{
	/// <summary>
	/// Represents the request to create an access token. 
	/// </summary>
	internal class AccessTokenRequest
    {
		/// <summary>
		/// The temporary authorization code.
		/// </summary>
		[JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

		/// <summary>
		/// The redirection URL configured in the application in Auth0.
		/// </summary>
		[JsonProperty(PropertyName = "redirect_uri")]
        public string RedirectUri { get; set; }

		/// <summary>
		/// The Application identifier in Auth0.
		/// </summary>
		[JsonProperty(PropertyName = "client_id")]
        public string ClientId { get; set; }

		/// <summary>
		/// The cryptographically random string generated in the browser to verify the response. 
		/// Must contain 43-128 characters from [A-Za-z0-9-._~].
		/// </summary>
		[JsonProperty(PropertyName = "code_verifier")]
        public string CodeVerifier { get; set; }

		/// <summary>
		/// The method used to exchange the authorization code for an access token, which in this case is 'authorization_code'.
		/// </summary>
		[JsonProperty(PropertyName = "grant_type")]
        public string GrantType { get; set; }
	}
}
