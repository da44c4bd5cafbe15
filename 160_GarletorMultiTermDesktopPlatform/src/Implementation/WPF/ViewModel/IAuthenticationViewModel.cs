/*
 * Login view model contract: Initialize loads credentials, ValidateUserCredentials reports an
 * error message, GetUserCredentials returns the result, plus a remember flag.
 */
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel
{
    public interface IAuthenticationViewModel
    {
        bool ValidateUserCredentials(out string errorMessage);
        void Initialize(UserCredentials userCredentials);
        UserCredentials GetUserCredentials();
        bool RememberCredential { get; set; }
    }
}
