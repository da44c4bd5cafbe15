/*
 * Backs a Windows login form where the user either signs in as the current account or types
 * another account's name and password. AuthenticateWithDifferentUser is the switch: its setter
 * enables or disables the name and password fields and clears them when turned off. Initialize
 * loads stored credentials into this state, ValidateUserCredentials checks it, and
 * GetUserCredentials turns it back into a UserCredentials object.
 */
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Desktop.Platform.MVVM;
using System;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel
{
    public class WinAuthLoginViewModel : ViewModelBase, IAuthenticationViewModel
    {
        public WinAuthLoginViewModel(bool showSignIn)
        {
            ShowSignIn = showSignIn;
        }

        public string UserName { get { return Get(() => UserName); } set { Set(() => UserName, value); } }

        public string Password { get { return Get(() => Password); } set { Set(() => Password, value); } }

        public bool RememberCredential { get { return Get(() => RememberCredential); } set { Set(() => RememberCredential, value); } }

        public bool ShowSignIn { get; set; }

        public bool IsUserNamePasswordEnabled { get { return Get(() => IsUserNamePasswordEnabled); } set { Set(() => IsUserNamePasswordEnabled, value); } }

        /// <summary>
        /// Setting this copies the new value into IsUserNamePasswordEnabled. Setting it to false
        /// also clears UserName and Password, so switching back to the current account leaves no
        /// typed password behind.
        /// </summary>
        public bool AuthenticateWithDifferentUser
        {
            get { return Get(() => AuthenticateWithDifferentUser); }
            set
            {
                Set(() => AuthenticateWithDifferentUser, value);
                IsUserNamePasswordEnabled = AuthenticateWithDifferentUser;

                if (!value)
                    ResetAuthenticationData();
            }
        }

        /// <summary>
        /// Assigns only when a value is present, so a null field stays null here.
        /// </summary>
        private void ResetAuthenticationData()
        {
            if (!String.IsNullOrEmpty(UserName))
                UserName = String.Empty;

            if (!String.IsNullOrEmpty(Password))
                Password = String.Empty;
        }

        /// <summary>
        /// For a different user, the typed name and password go out with RequestSecurityToken;
        /// otherwise only UserType Windows is set.
        /// </summary>
        public UserCredentials GetUserCredentials()
        {
            if (AuthenticateWithDifferentUser)
                return new UserCredentials(UserName, Password, UserManagerTokenType.RequestSecurityToken);
            else
                return new UserCredentials { UserType = UserManagerTokenType.Windows };
        }

        /// <summary>
        /// Null or Windows credentials select the current account, and the explicit assignments
        /// turn a null name or password into an empty string. RequestSecurityToken copies the
        /// stored name and password, and any other user type throws NotSupportedException.
        /// </summary>
        public void Initialize(UserCredentials userCredentials)
        {
            if (userCredentials == null || userCredentials.UserType == UserManagerTokenType.Windows)
            {
                AuthenticateWithDifferentUser = false;
                UserName = String.Empty;
                Password = String.Empty;
            }
            else if (userCredentials.UserType == UserManagerTokenType.RequestSecurityToken)
            {
                AuthenticateWithDifferentUser = true;
                UserName = userCredentials.UserName;
                Password = userCredentials.Password;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The checks stop at the first failure. With the current account it returns true at once;
        /// otherwise an empty name, a badly formatted name, then an empty password each return
        /// false with their own message. For example, an empty name and an empty password yield
        /// only the username message.
        /// </summary>
        public bool ValidateUserCredentials(out string errorMessage)
        {
            errorMessage = String.Empty;
            if (!AuthenticateWithDifferentUser)
                return true;

            if (String.IsNullOrEmpty(UserName))
            {
                errorMessage = StringResources.CredentialControl_SpecifyUsername;
                return false;
            }

            // check in the format: mydomain\name
            if (!ServerConnectionHelpers.ValidateWindowsUserName(UserName))
            {
                errorMessage = StringResources.CredentialControl_SpecifyUsernameInCorrectFormat;
                return false;
            }

            if (String.IsNullOrEmpty(Password))
            {
                errorMessage = StringResources.CredentialControl_SpecifyPassword;
                return false;
            }

            return true;
        }
    }
}
