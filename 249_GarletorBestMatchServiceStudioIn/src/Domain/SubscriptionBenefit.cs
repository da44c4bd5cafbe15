/*
 * Name and size of one subscription entitlement, filled by the response adapter.
 */
using Garletor.Platform.Interfaces.Licensing.Subscription;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Domain;

public class SubscriptionBenefit : ISubscriptionBenefit
{
    public string Name { get; set; }

    public long Size { get; set; }
}
