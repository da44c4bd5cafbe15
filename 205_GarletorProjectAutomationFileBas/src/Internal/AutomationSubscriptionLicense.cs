using System.Threading.Tasks;
using Garletor.Platform.Interfaces.Licensing.Subscription;

namespace Garletor.ProjectAutomation.FileBased.Internal
{
    /// <summary>
    /// The subscription side of the application's licence in the automation: the automation runs without a user to
    /// sign in, so it holds no subscription, grants no feature and activates none; the application's licence then
    /// rests on the perpetual licence alone.
    /// </summary>
    internal class AutomationSubscriptionLicense : ISubscriptionLicense
    {
        public bool HasSubscription => false;

        public string AvailableSubscriptionDisplayName => string.Empty;

        public string ActiveSubscriptionDisplayName => string.Empty;

        public string SubscriptionAccountName => string.Empty;

        public bool CanConnectToService => false;

        public bool IsActive => false;

        public bool IsFreelance => false;

        public bool IsProfessional => false;

        public int? MaxTargetLanguages => null;

        public int? MaxTranslationUnits => null;

        public bool IsFeatureActive(string feature) => false;

        public Task<IActivationResult> ActivateAsync() => Task.FromResult<IActivationResult>(new NoActivation());

        public Task ActivateSilentAsync() => Task.CompletedTask;

        public bool CanActivate() => false;

        public Task DeactivateAsync(bool keepGracePeriod) => Task.CompletedTask;

        public bool IsExpired() => false;

        public bool IsInvalid() => false;

        public void RemoveLocalSubscription(bool keepGracePeriod)
        {
        }

        public SubscriptionState GetState() => SubscriptionState.NotAvailable;

        private class NoActivation : IActivationResult
        {
            public bool Successful => false;

            public string ErrorMessage => StringResources.AutomationSubscriptionLicense_NoSubscription;
        }
    }
}
