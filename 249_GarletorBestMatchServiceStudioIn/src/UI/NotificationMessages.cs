namespace Garletor.BestMatchServiceStudioIntegration.Common.UI
{
    /// <summary>
    /// The messages the subscription notifier shows the user.
    /// </summary>
    public enum NotificationMessages
    {
        None,
        NoSubscription,
        InsufficientPermissions,
        LCNoSubscriptionPackage,
        LCSubscriptionIsExpired,
        LCWordCountReached
    }
}
