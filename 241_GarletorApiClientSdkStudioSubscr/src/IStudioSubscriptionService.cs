namespace Garletor.ApiClientSdk.StudioSubscription
{
    using System.Threading;
    using System.Threading.Tasks;
    using Model;

    /// <summary>
    /// Interface definition for studio subscription service
    /// </summary>
    public interface IStudioSubscriptionService
    {
        /// <summary>   Gets subscription asynchronously. </summary>
        /// <param name="studioInstanceId">Studio instance ID guid.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task<SubscriptionResponse> GetSubscriptionAsync(string studioInstanceId, CancellationToken cancellationToken);

        /// <summary>   Register studio asynchronously. </summary>
        /// <param name="studioInstanceId">Studio instance ID GUID.</param>
        /// <param name="entitlementId">Entitlement ID GUID.</param>
        /// <param name="deviceName">Name of the device.</param>
        /// <param name="isRemote">True to indicate that this is a remote user</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task<string> RegisterAsync(string studioInstanceId, string entitlementId, string deviceName, bool isRemote, CancellationToken cancellationToken);

        /// <summary>   Unregister studio asynchronously. </summary>
        /// <param name="studioInstanceId">Studio instance ID GUID.</param>
        /// <param name="entitlementId">Entitlement ID GUID.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task UnregisterAsync(string studioInstanceId, string entitlementId, CancellationToken cancellationToken);
    }
}
