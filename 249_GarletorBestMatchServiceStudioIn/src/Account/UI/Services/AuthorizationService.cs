/*
 * Builds authorization request URLs for three login flows from one set of per-instance values. The
 * constructor draws the random state and CodeVerifier once and derives the code challenge from the
 * verifier. Every URL from one instance therefore carries the same state, and the later token
 * exchange must send this instance's CodeVerifier so that it matches the challenge.
 */
using System;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Services
{
	/// <summary>
	/// Represents a service used to generate an authorization request.
	/// </summary>
	public class AuthorizationService : IAuthorizationService
	{
		private const string UrlTemplateNormal =
			"{0}?audience={1}&response_type=code&scope=openid%20email%20profile%20offline_access&redirect_uri={2}&client_id={3}&allowsignup=false&state={4}&code_challenge={5}&code_challenge_method={6}";

		/// <summary>
		/// Same as the normal template, except that the scope list also asks for mfa.
		/// </summary>
		private const string UrlTemplateMfa =
			"{0}?audience={1}&response_type=code&scope=openid%20email%20profile%20offline_access%20mfa&redirect_uri={2}&client_id={3}&allowsignup=false&state={4}&code_challenge={5}&code_challenge_method={6}";

		/// <summary>
		/// Federated logins send no code challenge and no allowsignup flag, and they name the
		/// identity connection instead.
		/// </summary>
		private const string UrlTemplateFederated =
			"{0}?audience={1}&response_type=code&scope=openid%20email%20profile%20offline_access&redirect_uri={2}&client_id={3}&state={4}&connection={5}";

		private readonly string _state;
		private readonly string _codeChallenge;
		private readonly IApiContext _apiContext;

		/// <summary>
		/// Initializes a new instance of the <see cref="AuthorizationService"/> class.
		/// </summary>
		/// <param name="apiContext">The context of the API used.</param>
		/// <param name="loginGeneratorsHelper">Helper class that contains the auth login generators.</param>
		public AuthorizationService(IApiContext apiContext, Helpers.ILoginGeneratorsHelper loginGeneratorsHelper)
		{
			_apiContext = apiContext;
			_state = loginGeneratorsHelper.RandomDataBase64url(32);
			CodeVerifier = loginGeneratorsHelper.RandomDataBase64url(32);
			// The challenge comes from the verifier through the helper's Sha256 and
			// Base64urlencodeNoPadding, and the request URL declares it with the S256 method.
			_codeChallenge = loginGeneratorsHelper.Base64urlencodeNoPadding(loginGeneratorsHelper.Sha256(CodeVerifier));
		}

		/// <inheritdoc/>
		public string CodeVerifier { get; internal set; }

		/// <inheritdoc/>
		public string GenerateAuthorizationRequest()
		{
			return GenerateRequestUrl(UrlTemplateNormal);
		}

		/// <inheritdoc/>
		public string GenerateMfaAuthorizationRequest()
		{
			return GenerateRequestUrl(UrlTemplateMfa);
		}

		/// <inheritdoc/>
		public string GenerateFederatedAuthorizationRequest(string connectionId)
		{
			// Built separately because this template has six placeholders and ends with the
			// escaped connection id instead of the challenge pair.
			return string.Format(
				UrlTemplateFederated,
				_apiContext.UrlAuth0 + "/authorize",
				Uri.EscapeDataString(_apiContext.Audience),
				Uri.EscapeDataString("https://www.vendor.example/"),
				_apiContext.ClientId,
				_state,
				Uri.EscapeDataString(connectionId));
		}

		private string GenerateRequestUrl(string urlTemplate)
		{
			return string.Format(
				urlTemplate,
				_apiContext.UrlAuth0 + "/authorize",
				Uri.EscapeDataString(_apiContext.Audience),
				Uri.EscapeDataString("https://www.vendor.example/"),
				_apiContext.ClientId,
				_state,
				_codeChallenge,
				"S256");
		}
	}
}
