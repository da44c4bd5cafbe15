/*
 * View-model state for single sign-on in an embedded WebView2 browser. SetUrl points the browser
 * at Uri. Posted token data and cookie text are then handed to StealSAMLDataFromTokenExchange and
 * ExtractAutenthicationDataFromCookie. The cookie step either signals failure or builds
 * UserCredentials whose SamlToken is a JSON-serialized WCFToken. ShowBrowser, ShowFailure and
 * IsInProgress decide which part of the view is visible.
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Microsoft.Web.WebView2.Core;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation;
using Garletor.Desktop.Platform.Services;
using GARLETOR.ApiClientSDK.GS.Models;
using Newtonsoft.Json;
// The single sign-on token travels as JSON text (UserCredentials.SamlToken).
using WCFToken = Garletor.Enterprise2.MultiTerm.Client.IdentityModel.WCFToken;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel
{
	public class SsoAuthViewModel : ViewModelBase, IAuthenticationViewModel
	{
		private readonly ILogger<SsoAuthViewModel> _log;
		private readonly IMessageService _messageService;

		public SsoAuthViewModel(bool showLoginButton, IMessageService messageService, ILogger<SsoAuthViewModel> log)
		{
			ShowLoginButton = showLoginButton;
			_messageService = messageService;
			_log = log;
			ShowBrowser = true;
			ShowFailure = false;
		}

		public bool IsInProgress
		{
			get { return Get<bool>(() => IsInProgress); }
			set { Set(() => IsInProgress, value); }
		}

		/// <summary>
		/// Recomputed when either flag changes. It is true only while the browser is hidden without
		/// a failure, as after a token exchange or a successful SetSsoData.
		/// </summary>
		[DependsUpon(nameof(ShowBrowser))]
		[DependsUpon(nameof(ShowFailure))]
		public bool IsLoginButtonVisible => !ShowBrowser && !ShowFailure;

		public bool RememberCredential { get; set; }

		public bool ShowBrowser
		{
			get { return Get<bool>(() => ShowBrowser); }
			set { Set(() => ShowBrowser, value); }
		}

		public bool ShowFailure
		{
			get { return Get<bool>(() => ShowFailure); }
			set { Set(() => ShowFailure, value); }
		}

		public bool ShowLoginButton { get; set; }

		public string Uri
		{
			get { return Get<string>(() => Uri); }
			set { Set(() => Uri, value); }
		}

		public UserCredentials UserCredentials
		{
			get { return Get<UserCredentials>(); }
			set { Set(value); }
		}

		[DependsUpon(nameof(UserCredentials))]
		public string UserName => UserCredentials?.UserName;

		public UserCredentials GetUserCredentials()
		{
			return UserCredentials;
		}
		public void Initialize(UserCredentials userCredentials)
		{
		}

		public void SetLoginResult(LoginResponse loginResult)
		{
		}

		public bool ValidateUserCredentials(out string errorMessage)
		{
			errorMessage = null;
			if (UserCredentials?.SamlToken != null)
				return true;

			errorMessage = StringResources.ServersDialog_InvalidCredentials;
			return false;
		}

		internal bool ExtractAutenthicationDataFromCookie(string cookies, string ssoProviderToken)
		{
			// An sso_error cookie takes priority. The view enters the failure state and true is
			// returned, meaning the cookies were handled even though no credentials were made. The
			// captured value stops at ';', a quote, '|' or a parenthesis.
			var matches = Regex.Matches(cookies, @".*sso_error=\s*([^('|;)]*)");
			if (matches.Count >= 1 && matches[0].Groups.Count > 1)
			{
				SignalFailure();
				_log.LogError("GS SSO connectivity error: " + System.Uri.UnescapeDataString(matches[0].Groups[1].Value));
				_messageService.ShowWarning(StringResources.ServersDialog_InvalidCredentials);
				return true;
			}

			matches = Regex.Matches(cookies, @".*sso_user=\s*([^('|;)]*)");
			// False means the needed cookies are not all present yet. User, access_token and
			// expires_in are all required, checked in that order.
			if (matches.Count == 0 || matches[0].Groups.Count < 2)
				return false;

			string user = matches[0].Groups[1].Value;

			matches = Regex.Matches(cookies, @".*access_token\"":\""\s*([^\""]*)");
			if (matches.Count == 0 || matches[0].Groups.Count < 2)
				return false;

			string token = matches[0].Groups[1].Value;

			matches = Regex.Matches(cookies, @".*expires_in\"":\s*([^,]*)");
			if (matches.Count == 0 || matches[0].Groups.Count < 2)
				return false;

			// Text such as "expires_in":3600, gives an expiry 3600 seconds after now in UTC. A
			// non-numeric value makes int.Parse throw.
			DateTime expire = DateTime.UtcNow.AddSeconds(int.Parse(matches[0].Groups[1].Value));

			// The one-time SAML token is optional here; SetSsoData decides whether the provider
			// token can stand in for it.
			string samlOneTime = string.Empty;
			matches = Regex.Matches(cookies, @".*sso_saml_token=\s*([^('|;)]*)");
			if (matches.Count >= 1 && matches[0].Groups.Count > 1)
				samlOneTime = matches[0].Groups[1].Value;

			SetSsoData(user, token, expire, samlOneTime, ssoProviderToken);
			return true;
		}

		internal void HandleCertificateError(CoreWebView2ServerCertificateErrorDetectedEventArgs e)
		{
			_messageService.ShowError(StringResources.Sso_CertificateError);
			_log.LogError("Certificate error for {Uri}: Status: {Status}", e.RequestUri, e.ErrorStatus);
			SignalFailure();
		}

		internal void SetUrl(string signInUrl)
		{
			Uri = signInUrl;
		}

		internal string StealSAMLDataFromTokenExchange(byte[] postData)
		{
			// Trim terminating zero
			int len = postData[postData.Length - 1] == 0 ? postData.Length - 1 : postData.Length;

			string samlData = Convert.ToBase64String(postData, 0, len);
			ShowBrowser = false;
			IsInProgress = true;

			return samlData;
		}

		private void SetSsoData(string sso_user, string access_token, DateTime expiration, string samlOneToken, string ssoProviderToken)
		{
			// Requires an access token and at least one of the provider token or the one-time SAML
			// token. Otherwise the user is warned and the browser is shown again at the current
			// sign-in URL.
			if (string.IsNullOrEmpty(access_token) || (string.IsNullOrEmpty(ssoProviderToken) && string.IsNullOrEmpty(samlOneToken)))
			{
				_messageService.ShowWarning(StringResources.ServersDialog_InvalidCredentials);
				IsInProgress = false;
				ShowBrowser = true;
				SetUrl(Uri);
				return;
			}

			var token = new WCFToken
			{
				SavedDate = DateTime.UtcNow,
				Token = samlOneToken,
				SsoToken = ssoProviderToken
			};

			UserCredentials = new UserCredentials
			{
				UserName = sso_user,
				UserType = UserManagerTokenType.Saml2User,
				SamlToken = JsonConvert.SerializeObject(token),
				AuthToken = access_token,
				ExpirationDate = expiration
			};

			RememberCredential = true;
			ShowBrowser = false;
			IsInProgress = false;
		}

		private void SignalFailure()
		{
			IsInProgress = false;
			ShowFailure = true;
		}
	}
}
