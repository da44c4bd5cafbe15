namespace Garletor.LanguageCloud.Common.Caches
{
    public interface ISubscriptionCache : ICache
    {
        /// <summary>
        /// Gets / sets subscription
        /// </summary>
        dynamic Subscription { get; set; }

        /// <summary>
        /// Gets whether subscription is expired
        /// </summary>
        bool? IsSubscriptionExpired { get; }
    }
}
