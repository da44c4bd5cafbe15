using System.Threading.Tasks;

namespace Garletor.Platform.Interfaces.Licensing.Subscription
{
    /// <summary>
    /// The subscription packages of the signed-in user's accounts, fetched from the subscription service and kept for a
    /// while.
    /// </summary>
    public interface ISubscriptionCache
    {
        /// <summary>
        /// The package of the account (the selected account when null); force fetches it again instead of taking the
        /// kept one.
        /// </summary>
        ISubscriptionPackage Get(string accountId = null, bool force = false);

        Task<ISubscriptionPackage> GetAsync(string accountId = null, bool force = false);

        /// <summary>
        /// Forgets every kept package.
        /// </summary>
        void Clear();
    }
}
