/*
 * Adapts the SDK subscription response to the platform interface by copying the name and active
 * flag and mapping each entitlement to a SubscriptionBenefit. The parameterless constructor lets
 * callers set the properties directly, as SubscriptionCache does for an expired subscription.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.Platform.Interfaces.Licensing.Subscription;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Domain;

public class SubscriptionWithPackageResponseAdapter : ISubscriptionWithPackageResponse
{
    public SubscriptionWithPackageResponseAdapter()
    {
    }

    public SubscriptionWithPackageResponseAdapter(SubscriptionWithPackageResponse subscriptionResponse)
    {
        DisplayName = subscriptionResponse.DisplayName;
        IsActive = subscriptionResponse.IsActive;
        // Deferred LINQ, so new benefit objects are created on each enumeration; null source
        // entitlements stay null.
        Entitlements = subscriptionResponse.Entitlements?.Select(e => new SubscriptionBenefit
        {
            Name = e.Name,
            Size = e.Size
        }).Cast<ISubscriptionBenefit>();
    }

    public IEnumerable<ISubscriptionBenefit> Entitlements { get; set; }

    public string DisplayName { get; set; }

    public bool IsActive { get; set; }
}
