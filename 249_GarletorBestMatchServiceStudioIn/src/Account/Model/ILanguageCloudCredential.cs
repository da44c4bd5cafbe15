using Garletor.BestMatchService.Common.Identity;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Model
{
    /// <summary>
    /// User identity, tokens and account selection for the cloud service. Everything except
    /// Accounts is read-only, so changes go through methods such as Login, SetWorkingAccount and
    /// UpdateRefreshToken.
    /// </summary>
    public interface ILanguageCloudCredential
    {
        /// <summary>
        /// Last name of the user
        /// </summary>
        string LastName { get; }

        /// <summary>
        /// First name of the user
        /// </summary>
        string FirstName { get; }

        /// <summary>
        /// Refresh token for a user
        /// </summary>
        string RefreshToken { get; }

        /// <summary>
        /// Identity token of the user
        /// </summary>
        string IdToken { get; }

        /// <summary>
        /// Access token for a user
        /// </summary>
        string AccessToken { get; }

        /// <summary>
        /// Username of the user
        /// </summary>
        string UserName { get; }

        /// <summary>
        /// Account that is currently used to log in. 
        /// </summary>
        IAccount SelectedAccount { get; }

        /// <summary>
        /// Flag that represent if the login should be persist on this machine
        /// </summary>
        bool Persist { get; }

        /// <summary>
        /// The accounts that the user has available after logging in
        /// </summary>
        IList<IAccount> Accounts { get; set; }

        /// <summary>
        /// Check if the cloud credential is valid.
        /// </summary>
        bool IsValid();

        /// <summary>
        /// Flag that represents if the client has been Logged in.
        /// </summary>
        bool IsLoggedIn { get; }

        /// <summary>
        /// Expiration date and time of the access token.
        /// </summary>
        DateTime? AccessExpirationDateTime { get; }

        /// <summary>
        /// Log in the user.
        /// </summary>
        bool Login();

        /// <summary>
        /// Reports connection validity separately from IsValid and IsLoggedIn, so a stored
        /// credential may still need this check before use.
        /// </summary>
        bool HasValidConnection();

        /// <summary>
        /// Login with the access token
        /// </summary>
        bool LoginWithAccessToken(AccessTokenResponse accessToken);

        /// <summary>
        /// Logout the user if it has been logged in before.
        /// </summary>
        bool Logout();

        /// <summary>
        /// Set the working account
        /// </summary>
        void SetWorkingAccount(IAccount account, CancellationToken cancellationToken);

        /// <summary>
        /// Get the fully logged accounts.
        /// </summary>
        List<IAccount> GetFullyLoggedAccounts();

        /// <summary>
        /// Flag that represents if the selected account requires MFA validation
        /// </summary>
        bool IsMfaValidationRequiredForSelectedAccount();

        /// <summary>
        /// Refresh the refresh token
        /// </summary>
        bool UpdateRefreshToken();

        /// <summary>
        /// Load the credential from file
        /// </summary>
        void LoadFromFile();

        /// <summary>
        /// Event that represents that login is successful/update the login status
        /// </summary>
        event EventHandler CredentialLoginStatusChanged;
    }
}
