/*
 * Declares the main cloud session service. It raises LoggingOut and LoginStatusChanged, and
 * exposes the selected account, the account list, the API context and the last error. Its
 * operations cover sign-in and credential checks, token and session refresh, logout, account
 * switching, and connection and IP-restriction checks.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Garletor.BestMatchServiceStudioIntegration.Common.Account;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public interface ILanguageCloudService
    {
        event EventHandler LoggingOut;

        event EventHandler<LoginEventArgs> LoginStatusChanged;

        string AccountName { get; }

        /// <summary>
        /// The signed-in account's access token (null while signed out).
        /// </summary>
        string AccessToken { get; }

        IList<IAccount> Accounts { get; }

        IApiContext ApiContext { get; }

        /// <summary>
        /// LastError has a setter, so callers can record a failure here or reset it to null.
        /// </summary>
        Exception LastError { get; set; }

        IAccount SelectedAccount { get; }

        string UserName { get; }

        /// <summary>
        /// EnsureLoggedIn, IsCredentialValid and IsLoggedIn are synchronous, unlike the connection
        /// and IP checks, which return tasks.
        /// </summary>
        bool EnsureLoggedIn(LoginInformation loginInformation);

        Task<bool> HasValidConnectionAsync();

        bool IsCredentialValid();

        bool IsLoggedIn();

        ExtraAuth NeedsExtraAuth();

        Task<bool> LogoutAsync();

        Task<bool> RefreshAccessTokenAsync();

        Task RefreshSessionAsync();

        void ResetApiClientBuilder();

        /// <summary>
        /// SetAccountAsync is the only member that takes a CancellationToken, so an account switch
        /// can be cancelled by the caller.
        /// </summary>
        Task SetAccountAsync(IAccount account, CancellationToken cancellationToken);

        Task<bool> IsIpRestrictedAsync();
    }
}
