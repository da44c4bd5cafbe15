/*
 * Declares the account service contract: five operations, each offered with and without a
 * CancellationToken. They cover account subscriptions, account settings, a single account with
 * optional permissions, the studio subscription and the list of business accounts. AccountsService
 * implements it.
 */
using Garletor.ApiClientSdk.Accounts.Model;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.Accounts
{
    public interface IAccountsService
    {
        Task<AccountSubscriptionResult> GetAccountSubscriptionsAsync(CancellationToken cancellationToken);
        Task<AccountSubscriptionResult> GetAccountSubscriptionsAsync();
        Task<AccountSettings> GetAccountSettingsAsync(string accountId);
        Task<AccountSettings> GetAccountSettingsAsync(string accountId, CancellationToken cancellationToken);
        /// <summary>
        /// The implementation sends showPermissions as a query parameter.
        /// </summary>
        Task<AccountDetails> GetAccountAsync(string accountId, bool showPermissions);
        Task<AccountDetails> GetAccountAsync(string accountId, bool showPermissions, CancellationToken cancellationToken);

        Task<StudioSubscriptionResponse> GetStudioSubscriptionAsync(CancellationToken cancellationToken);
        Task<StudioSubscriptionResponse> GetStudioSubscriptionAsync();
        Task<IList<BusinessAccountTO>> GetAccountsAsync(CancellationToken cancellationToken);
        Task<IList<BusinessAccountTO>> GetAccountsAsync();
    }
}
