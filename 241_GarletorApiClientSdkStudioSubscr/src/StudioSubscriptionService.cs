namespace Garletor.ApiClientSdk.StudioSubscription
{
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Web;

    using Newtonsoft.Json;
    using Core;
    using Model;

    /// <summary>
    /// Service used for managing studio subscriptions
    /// </summary>
    public class StudioSubscriptionService : BaseSubscriptionService, IStudioSubscriptionService
    {
        /// <summary>
        /// The constructor
        /// </summary>
        public StudioSubscriptionService()
            : base()
        {
            this._endpoint = "/studio-subscription/v1/studiosubscriptions";
        }

        /// <summary>   Gets subscription asynchronously. </summary>
        /// <param name="studioInstanceId">Studio instance ID guid.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        public async Task<SubscriptionResponse> GetSubscriptionAsync(string studioInstanceId, CancellationToken cancellationToken)
        {
            // Only the instance id is URL-encoded; on the RestClient path the call goes to
            // _endpoint/{id}.
            var url = _endpoint + "/" + HttpUtility.UrlEncode(studioInstanceId);
            using (var response = await this.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                // A failed or error response body goes to TryDeserializeObject, not to an
                // exception thrown here.
                return JsonConvertHelper.TryDeserializeObject<SubscriptionResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>   Register studio asynchronously. </summary>
        /// <param name="studioInstanceId">Studio instance ID GUID.</param>
        /// <param name="entitlementId">Entitlement ID GUID.</param>
        /// <param name="deviceName">Name of the device.</param>
        /// <param name="isRemote">True to indicate that this is a remote user</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        public async Task<string> RegisterAsync(string studioInstanceId, string entitlementId, string deviceName, bool isRemote, CancellationToken cancellationToken)
        {
            // entitlementId goes into the path without encoding, so it must not contain reserved
            // URL characters; isRemote appears as "true" or "false".
            var url = _endpoint + "/" + HttpUtility.UrlEncode(studioInstanceId) + "/" + entitlementId + "?isRemote=" + isRemote.ToString().ToLower();
            // The device name makes up the whole request body, sent as text.
            using (var response = await this.SendRequestAsync(url, HttpMethod.Post, deviceName, cancellationToken).ConfigureAwait(false))
            {
                // The body text is returned whatever the status code.
                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }

        /// <summary>   Unregister studio asynchronously. </summary>
        /// <param name="studioInstanceId">Studio instance ID GUID.</param>
        /// <param name="entitlementId">Entitlement ID GUID.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public async Task UnregisterAsync(string studioInstanceId, string entitlementId, CancellationToken cancellationToken)
        {
            var url = _endpoint + "/" + HttpUtility.UrlEncode(studioInstanceId) + "/" + entitlementId;
            // The response is neither read nor disposed, and a failure status passes without
            // notice.
            await this.SendRequestAsync(url, HttpMethod.Delete, null, cancellationToken).ConfigureAwait(false);
        }
    }
}
