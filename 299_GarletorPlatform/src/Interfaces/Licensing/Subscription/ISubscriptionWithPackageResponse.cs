using System.Collections.Generic;

namespace Garletor.Platform.Interfaces.Licensing.Subscription
{
    /// <summary>
    /// The subscription service's answer about a subscription and its package.
    /// </summary>
    public interface ISubscriptionWithPackageResponse
    {
        string DisplayName { get; }

        IEnumerable<ISubscriptionBenefit> Entitlements { get; }

        bool IsActive { get; }

        PackageStatus Status { get; }
    }
}
