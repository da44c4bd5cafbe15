namespace Garletor.Platform.Interfaces.Licensing.Subscription
{
    /// <summary>
    /// Where the user's subscription stands.
    /// </summary>
    public enum SubscriptionState
    {
        NotAvailable,
        Available,
        Expired,
        /// <summary>
        /// The service cannot be reached, and the grace period still runs.
        /// </summary>
        ConnectToService,
        GracePeriodExpired,
        /// <summary>
        /// A paid subscription is active.
        /// </summary>
        ActiveSubscription,
        /// <summary>
        /// The subscription has lapsed, and its grace period still runs.
        /// </summary>
        Grace,
        /// <summary>
        /// The licensing window's names for NotAvailable and ConnectToService, and for Expired, a subscription the
        /// window drops before it offers activation again.
        /// </summary>
        NoSubscription = NotAvailable,
        GracePeriodActive = ConnectToService,
        Error = Expired
    }
}
