using System.Threading.Tasks;
using Garletor.Desktop.Platform.Services.Licensing;

namespace Garletor.Platform.Interfaces.Licensing.Subscription
{
    /// <summary>
    /// The licence that a subscription gives.
    /// </summary>
    public interface ISubscriptionLicense : IFeatureBasedLicense
    {
        bool HasSubscription { get; }

        string AvailableSubscriptionDisplayName { get; }

        string ActiveSubscriptionDisplayName { get; }

        string SubscriptionAccountName { get; }

        bool CanConnectToService { get; }

        bool IsActive { get; }

        bool IsFreelance { get; }

        bool IsProfessional { get; }

        Task<IActivationResult> ActivateAsync();

        /// <summary>
        /// Activates without asking the user anything; does nothing when no subscription can be activated.
        /// </summary>
        Task ActivateSilentAsync();

        bool CanActivate();

        Task DeactivateAsync(bool keepGracePeriod);

        bool IsExpired();

        bool IsInvalid();

        void RemoveLocalSubscription(bool keepGracePeriod);

        SubscriptionState GetState();
    }
}
