/*
 * Adds subscription handling to feature-based licensing: loading from or removing a local store,
 * activation that reports an error message, a grace period, expiry checks and deactivation that
 * can keep the grace period.
 */
using Garletor.Desktop.Platform.Services.Licensing;

namespace Garletor.Desktop.Platform.Services
{
    public interface ISubscriptionLicense : IFeatureBasedLicense
    {
        void RemoveLocalSubscription();

        bool LoadSubscriptionFromLocalStore();

        bool HasSubscription { get; }

        bool ActivateSubscription(out string errorMessage);

        void ActivateSubscriptionGracePeriod();

        string AvailableSubscriptionDisplayName { get; }

        void RefreshAvailableSubscriptionInfo();

        void DeactivateSubscription(bool keepGracePeriod);

        bool IsSubscriptionExpired();

        bool IsGracePeriodExpired();

        bool CanConnectToService { get; }
    }
}
