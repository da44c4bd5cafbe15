namespace Garletor.Platform.Interfaces.Licensing.Subscription
{
    /// <summary>
    /// One entitlement of a subscription, with its quota.
    /// </summary>
    public interface ISubscriptionBenefit
    {
        string Name { get; }

        long Size { get; }
    }
}
