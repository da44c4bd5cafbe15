using System;
using GARLETOR.ApiClientSDK.GS.Models;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel
{
    /// <summary>
    /// GARLETOR Account user connection.
    /// </summary>
    public class GarletorAuthViewModel : ViewModelBase, IAuthenticationViewModel
    {
        private string _accessToken;
        private DateTime _accessTokenExpiration;
        private string _refreshToken;
        
        /// <summary>
        /// The login user name.
        /// </summary>
        public string UserName
        {
            get { return Get<string>(() => UserName); }
            set { Set(() => UserName, value); }
        }

        /// <summary>
        /// The login password.
        /// </summary>
        public string Password
        {
            get { return Get<string>(() => Password); }
            set { Set(() => Password, value); }
        }

        /// <summary>
        /// Decides whether or not to remember the password.
        /// </summary>
        public bool RememberCredential
        {
            get { return Get<bool>(() => RememberCredential); }
            set { Set(() => RememberCredential, value); }
        }

        /// <summary>
        /// The sign in button is visible.
        /// </summary>
        public bool IsLoginButtonVisible
        {
            get { return true; }
        }

        /// <summary>
        /// The user name/password controls are enabled.
        /// </summary>
        public bool IsUserNamePasswordEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Get user credentials to store.
        /// </summary>
        /// <returns>User credentials.</returns>
        public UserCredentials GetUserCredentials()
        {
            // The stored tokens are whatever the last SetLoginResult call kept; the typed password
            // is returned as entered.
            return new UserCredentials(UserName, Password, UserManagerTokenType.CustomUser)
            {
                AuthToken = _accessToken,
                ExpirationDate = _accessTokenExpiration,
                RefreshToken = _refreshToken,
            };
        }

        /// <summary>
        /// Initialize the view model with the given user credentials(if any).
        /// </summary>
        /// <param name="userCredentials"></param>
        public void Initialize(UserCredentials userCredentials)
        {
            // A null argument means no saved credentials: both fields are cleared so the form
            // starts empty and validation fails until the user types them.
            if (userCredentials == null)
            {
                UserName = string.Empty;
                Password = string.Empty;
                return;
            }
            
             // Only custom-user credentials can be shown in this form; any other token type throws
             // rather than loading a name and password that do not belong here.
             if (userCredentials.UserType != UserManagerTokenType.CustomUser)
            {
                throw new NotSupportedException();
            }
            
            UserName = userCredentials.UserName;
            Password = userCredentials.Password;
        }

        /// <summary>
        /// Stores the login result (before calling <see cref="GetUserCredentials"/>).
        /// </summary>
        /// <param name="loginResult">The login result</param>
        public void SetLoginResult(LoginResponse loginResult)
        {
            // These fields stay null or default until a login succeeds, so calling
            // GetUserCredentials first returns credentials without tokens.
            _accessToken = loginResult.AccessToken;
            // ExpiresIn is passed through UserCredentials.GetAdjustedExpiration, and the result is
            // the date stored with the credentials.
            _accessTokenExpiration = UserCredentials.GetAdjustedExpiration(loginResult.ExpiresIn);
            _refreshToken = loginResult.RefreshToken;
        }

        /// <summary>
        /// Validates user credential. Returns false in case of error, true otherwise.
        /// </summary>
        /// <param name="errorMessage">The error message associated the an error.</param>
        public bool ValidateUserCredentials(out string errorMessage)
        {
            // Starts empty so the out value is defined when validation passes.
            errorMessage = string.Empty;

            // The user name is checked first, so when both fields are empty only the user-name
            // message is reported.
            if (string.IsNullOrEmpty(UserName))
            {
                errorMessage = StringResources.CredentialControl_SpecifyUsername;
                return false;
            }

            // A null or empty password fails; whitespace alone passes this check.
            if (string.IsNullOrEmpty(Password))
            {
                errorMessage = StringResources.CredentialControl_SpecifyPassword;
                return false;
            }

            return true;
        }
    }
}
