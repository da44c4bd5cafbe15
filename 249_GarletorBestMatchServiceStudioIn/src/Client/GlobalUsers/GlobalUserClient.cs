/*
 * Wraps two global user endpoints: one lists the accounts of the signed-in user and the other
 * syncs the user profile from an ID token. Both send through the inherited RestClient without
 * cancellation and deserialize the response body with TryDeserializeObject.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.BestMatchServiceStudioIntegration.Common.Client.GlobalUsers.ResponseModels;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.GlobalUsers
{
	/// <inheritdoc cref="ClientBase" />
	/// <inheritdoc cref="IGlobalUserClient" />
	public class GlobalUserClient : ClientBase, IGlobalUserClient
    {
        /// <inheritdoc/>
        public async Task<GlobalUserAccountResponse> GetAccountsAsync()
        {
            using var response = await RestClient.SendRequestAsync("/global-user/v1/accounts", HttpMethod.Get, null, CancellationToken.None).ConfigureAwait(false);
            var responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            return JsonConvertHelper.TryDeserializeObject<GlobalUserAccountResponse>(responseString);
        }

        /// <inheritdoc/>
        public async Task<SyncUserProfileResponse> SyncUserProfileAsync(string idToken)
        {
            // The body is an anonymous object with one member named idToken, so that member name
            // is what gets sent.
            using var response = await RestClient.SendRequestAsync($"/global-user/v1/users/sync-user-profile", HttpMethod.Put, new { idToken }, CancellationToken.None).ConfigureAwait(false);

            var responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            return JsonConvertHelper.TryDeserializeObject<SyncUserProfileResponse>(responseString);
        }
    }
}
