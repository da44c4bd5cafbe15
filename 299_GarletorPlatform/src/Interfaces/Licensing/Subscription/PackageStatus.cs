namespace Garletor.Platform.Interfaces.Licensing.Subscription
{
    /// <summary>
    /// The state of a subscription's package.
    /// </summary>
    public enum PackageStatus
    {
        Valid,
        Active,
        Expired,
        Unlicensed,
        NoEntitlement,
        IpRestricted
    }
}
