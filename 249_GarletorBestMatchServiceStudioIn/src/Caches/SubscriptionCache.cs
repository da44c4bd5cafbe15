/*
 * Holds the latest subscription response and a SubscriptionPackage derived from it. UpdateCache
 * replaces both together and Clear nulls both. SubscriptionExpired stores an inactive response
 * with an empty name. The status properties read the stored response.
 */
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common.Domain;
using Garletor.Platform.Interfaces.Licensing.Subscription;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Caches;

public class SubscriptionCache : ISubscriptionCache
{
    private ISubscriptionWithPackageResponse _subscriptionResponse;

    public ISubscriptionPackage SubscriptionPackage { get; private set; }

    public bool HasSubscription => _subscriptionResponse?.IsActive ?? false;
    public bool? CanUserTranslate => _subscriptionResponse?.IsActive;
    /// <summary>
    /// Negating a null bool? gives null, so an empty cache reports null here, not true.
    /// </summary>
    public bool? IsSubscriptionExpired => !_subscriptionResponse?.IsActive;
    public string PackageName => _subscriptionResponse?.DisplayName;

    /// <summary>
    /// Clears the subscription found in this cache.
    /// </summary>
    public void Clear()
    {
        _subscriptionResponse = null;
        SubscriptionPackage = null;
    }

    public void SubscriptionExpired()
    {
        UpdateCache(new SubscriptionWithPackageResponseAdapter
        {
            DisplayName = string.Empty,
            IsActive = false
        });
    }
    
    public void UpdateCache(ISubscriptionWithPackageResponse subscription)
    {
        // Missing entitlements give an empty benefit list, so a cached package never has null
        // Benefits; a null subscription clears the package.
        var subscriptionPackage = subscription != null
            ? new SubscriptionPackage
            {
                Name = subscription.DisplayName,
                Benefits = subscription.Entitlements?.ToList() ?? new()
            }
            : null;

        _subscriptionResponse = subscription;
        SubscriptionPackage = subscriptionPackage;
    }
}
