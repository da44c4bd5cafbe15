/*
 * Windows authentication state for the login view. It uses either the current Windows account or a
 * different account entered as a domain-qualified user name with a password. SetLoginResult keeps
 * the tokens from a login response and GetUserCredentials attaches them, so SetLoginResult must
 * run first for the returned credentials to carry tokens. Initialize maps stored credentials back
 * onto the form.
 */
using System;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation;
using GARLETOR.ApiClientSDK.GS.Models;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel
{
	public class WinAuthViewModel : ViewModelBase, IAuthenticationViewModel
	{
		private string _accessToken;
		private DateTime _accessTokenExpiration;
		private string _refreshToken;

		public string UserName
		{
			get { return Get<string>(() => UserName); }
			set { Set(() => UserName, value); }
		}

		public string Password
		{
			get { return Get<string>(() => Password); }
			set { Set(() => Password, value); }
		}

		public bool RememberCredential
		{
			get { return Get<bool>(() => RememberCredential); }
			set { Set(() => RememberCredential, value); }
		}

		public bool IsUserNamePasswordEnabled
		{
			get { return Get<bool>(() => IsUserNamePasswordEnabled); }
			set { Set(() => IsUserNamePasswordEnabled, value); }
		}

		public bool AuthenticateWithDifferentUser
		{
			get { return Get<bool>(() => AuthenticateWithDifferentUser); }
			set
			{
				Set(() => AuthenticateWithDifferentUser, value);
				IsUserNamePasswordEnabled = AuthenticateWithDifferentUser;

				// Turning this on only enables the fields; turning it off also clears any typed
				// name and password.
				if (value)
					return;

				ResetAuthenticationData();
			}
		}

		public bool IsLoginButtonVisible => true;

		private void ResetAuthenticationData()
		{
			if (!string.IsNullOrEmpty(UserName))
				UserName = string.Empty;

			if (!string.IsNullOrEmpty(Password))
				Password = string.Empty;
		}

		public UserCredentials GetUserCredentials()
		{
			if (AuthenticateWithDifferentUser)
			{
				return new UserCredentials(UserName, Password, UserManagerTokenType.CustomWindowsUser)
				{
					AuthToken = _accessToken,
					ExpirationDate = _accessTokenExpiration,
					RefreshToken = _refreshToken
					
				};
			}

			// For the current account, the name and password come from the credentials' own
			// GetUserName and GetPassword, not from the form fields.
			var credentials = new UserCredentials
			{
				AuthToken = _accessToken,
				ExpirationDate = _accessTokenExpiration,
				RefreshToken = _refreshToken,
				UserType = UserManagerTokenType.WindowsUser
			};
			credentials.UserName = credentials.GetUserName();
			credentials.Password = credentials.GetPassword();
			return credentials;
		}

		public void Initialize(UserCredentials userCredentials)
		{
			if (userCredentials == null || userCredentials.UserType == UserManagerTokenType.WindowsUser)
			{
				AuthenticateWithDifferentUser = false;
				UserName = string.Empty;
				Password = string.Empty;
				return;
			}

			if (userCredentials.UserType == UserManagerTokenType.CustomWindowsUser)
			{
				AuthenticateWithDifferentUser = true;
				UserName = userCredentials.UserName;
				Password = userCredentials.Password;
				return;
			}
			// Any other user type, such as Saml2User, is rejected.
			throw new NotSupportedException();
		}

		public bool ValidateUserCredentials(out string errorMessage)
		{
			errorMessage = string.Empty;

			// The current Windows account needs no typed input, so validation passes without
			// further checks.
			if (!AuthenticateWithDifferentUser)
				return true;

			if (string.IsNullOrEmpty(UserName))
			{
				errorMessage = StringResources.CredentialControl_SpecifyUsername;
				return false;
			}

			if (!ValidateWindowsUserName(UserName))
			{
				errorMessage = StringResources.CredentialControl_SpecifyUsernameInCorrectFormat;
				return false;
			}

			if (string.IsNullOrEmpty(Password))
			{
				errorMessage = StringResources.CredentialControl_SpecifyPassword;
				return false;
			}
			return true;
			}

		public void SetLoginResult(LoginResponse loginResult)
		{
			_accessToken = loginResult.AccessToken;
			// The expiry is derived from ExpiresIn through UserCredentials.GetAdjustedExpiration
			// rather than stored as received.
			_accessTokenExpiration = UserCredentials.GetAdjustedExpiration(loginResult.ExpiresIn);
			_refreshToken = loginResult.RefreshToken;
		}

		private static bool ValidateWindowsUserName(string userName)
		{
			var splitUserName = userName.Split('\\');
			return splitUserName.Length == 2;
		}
	}
}
