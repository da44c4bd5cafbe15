/*
 * Implements IAccountsService as GET wrappers over the account endpoints. Each async method builds
 * a relative path, sends it through the inherited RestClient with no body, reads the whole
 * response as text, and passes it to JsonConvertHelper.TryDeserializeObject for the matching model
 * type. Each overload without a token forwards to its token-taking twin with
 * CancellationToken.None, so each endpoint's request logic lives in one place. No state is kept
 * between calls.
 */
using Garletor.ApiClientSdk.Accounts.Model;
using Garletor.ApiClientSdk.Core;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.Accounts
{
    public class AccountsService : ClientBase, IAccountsService
    {
        public async Task<AccountSubscriptionResult> GetAccountSubscriptionsAsync(CancellationToken cancellationToken)
        {
            var url = "/gw-account-web/subscriptions";

            // The using block disposes the response once the body has been read.
            // ConfigureAwait(false) keeps continuations off any captured synchronization context.
            using (var response = await RestClient
                .SendRequestAsync(url, HttpMethod.Get, null, cancellationToken)
                .ConfigureAwait(false))
            {
                var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                // What comes back for an empty or unexpected body is decided by
                // TryDeserializeObject, not by this method.
                return JsonConvertHelper.TryDeserializeObject<AccountSubscriptionResult>(responseText);
            }
        }

        public Task<AccountSubscriptionResult> GetAccountSubscriptionsAsync()
        {
            return GetAccountSubscriptionsAsync(CancellationToken.None);
        }

        public Task<AccountSettings> GetAccountSettingsAsync(string accountId)
        {
            return GetAccountSettingsAsync(accountId, CancellationToken.None);
        }

        public async Task<AccountSettings> GetAccountSettingsAsync(string accountId, CancellationToken cancellationToken)
        {
            // The id is inserted as-is. For example, accountId "abc" gives
            // "/gw-account-web/accounts/abc/settings", and a null id gives
            // "/gw-account-web/accounts//settings".
            var url = "/gw-account-web/accounts/" + accountId + "/settings";

            using (var response = await RestClient
                .SendRequestAsync(url, HttpMethod.Get, null, cancellationToken)
                .ConfigureAwait(false))
            {
                var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                return JsonConvertHelper.TryDeserializeObject<AccountSettings>(responseText);
            }
        }
        public Task<AccountDetails> GetAccountAsync(string accountId, bool showPermissions)
        {
            return GetAccountAsync(accountId, showPermissions, CancellationToken.None);
        }

        public async Task<AccountDetails> GetAccountAsync(string accountId, bool showPermissions, CancellationToken cancellationToken)
        {
            // Uses the same path shape as the settings call without the suffix; showPermissions
            // travels as a query parameter rather than in the path.
            var url = "/gw-account-web/accounts/" + accountId;

            var parameters = new Dictionary<string, object> { { "showPermissions", showPermissions } };

            // UrlBuilder turns the dictionary into the query part of the URL. The bool is boxed as
            // object, so its text form is whatever UrlBuilder produces.
            var fullUrl = UrlBuilder.BuildWithParameters(url, parameters);

            using (var response = await RestClient
                .SendRequestAsync(fullUrl, HttpMethod.Get, null, cancellationToken)
                .ConfigureAwait(false))
            {
                var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                return JsonConvertHelper.TryDeserializeObject<AccountDetails>(responseText);
            }
        }

        /// <summary>
        ///     Gets the users subscription to the app
        /// </summary>
        public async Task<StudioSubscriptionResponse> GetStudioSubscriptionAsync(CancellationToken cancellationToken)
        {
            // Unlike the other endpoints in this class, this path is outside /gw-account-web.
            const string url = "/studio/subscription";

            using (var response = await RestClient
                .SendRequestAsync(url, HttpMethod.Get, null, cancellationToken)
                .ConfigureAwait(false))
            {
                var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                return JsonConvertHelper.TryDeserializeObject<StudioSubscriptionResponse>(responseText);
            }
        }

        /// <summary>
        ///     Gets the users subscription to the app
        /// </summary>
        public Task<StudioSubscriptionResponse> GetStudioSubscriptionAsync()
        {
            return GetStudioSubscriptionAsync(CancellationToken.None);
        }

        public async Task<IList<BusinessAccountTO>> GetAccountsAsync(CancellationToken cancellationToken)
        {
            // Note the singular account segment and the v2 segment, which differ from the other
            // account paths.
            var url = "/gw-account-web/account/v2/accounts";

            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                var responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                // The JSON array is read into an IList. An entry with a missing, null or empty
                // oosAccountName keeps BusinessAccountTO's default name "Cloud Account".
                return JsonConvertHelper.TryDeserializeObject<IList<BusinessAccountTO>>(responseText);
            }
        }

        public Task<IList<BusinessAccountTO>> GetAccountsAsync()
        {
            return GetAccountsAsync(CancellationToken.None);
        }
    }
}
