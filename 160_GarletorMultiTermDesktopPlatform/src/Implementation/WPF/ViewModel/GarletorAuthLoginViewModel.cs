/*
 * View model for a user name and password sign-in form. UserName, Password and RememberCredential
 * go through the inherited expression-based Get/Set helpers. Initialize fills the fields from
 * saved credentials, ValidateUserCredentials checks that both are filled in, and
 * GetUserCredentials packs them as CustomUser credentials.
 */
using System;
using Garletor.Core.PluginFramework;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using System.Windows;
using Garletor.MultiTerm.Desktop.Platform.MVVM;


namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel
{
    public class GarletorAuthLoginViewModel : ViewModelBase, IAuthenticationViewModel
    {
        /// <summary>
        /// ShowSignIn is fixed here; its setter is private and raises no change notification.
        /// </summary>
        public GarletorAuthLoginViewModel(bool showSignIn)
        {
            ShowSignIn = showSignIn;
        }

        public string UserName
        {
            get { return this.Get(() => this.UserName); }
            set { this.Set(() => this.UserName, value); }
        }

        public string Password
        {
            get { return this.Get(() => this.Password); }
            set { this.Set(() => this.Password, value); }
        }

        public bool RememberCredential
        {
            get { return this.Get(() => this.RememberCredential); }
            set { this.Set(() => this.RememberCredential, value); }
        }

        /// <summary>
        /// Always true, so the user name and password fields stay enabled.
        /// </summary>
        public bool IsUserNamePasswordEnabled => true;

        public bool ShowSignIn { get; private set; }

        public UserCredentials GetUserCredentials()
        {
            // Fields are passed as they stand, so empty values get through unless
            // ValidateUserCredentials was checked first.
            return new UserCredentials(this.UserName, this.Password, UserManagerTokenType.CustomUser);
        }

        public void Initialize(UserCredentials userCredentials)
        {
            // Null clears both fields to empty strings; RememberCredential keeps its current
            // value.
            if (userCredentials == null)
            {
                this.UserName = string.Empty;
                this.Password = string.Empty;
                return;
            }

            if (userCredentials.UserType == UserManagerTokenType.CustomUser)
            {
                this.UserName = userCredentials.UserName;
                this.Password = userCredentials.Password;
            }
            else
            {
                // Any token type other than CustomUser throws and leaves the current fields
                // unchanged.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Validates the user credentials.
        /// </summary>
        /// <returns><c>True</c> if the user credentials are validated. <c>False</c> otherwise.</returns>
        public bool ValidateUserCredentials(out string errorMessage)
        {
            // Stays empty on success. The user name is checked first, so when both fields are
            // empty only the user name message comes back. IsNullOrEmpty lets a whitespace-only
            // value pass.
            errorMessage = string.Empty;

            if (string.IsNullOrEmpty(this.UserName))
            {
                errorMessage = StringResources.CredentialControl_SpecifyUsername;
                return false;
            }

            if (string.IsNullOrEmpty(this.Password))
            {
                errorMessage = StringResources.CredentialControl_SpecifyPassword;
                return false;
            }

            return true;
        }
    }
}
