/*
 * Holds the state of the normal account details page: the subscription package, activation error
 * texts, and busy and validation flags, all stored through the base class Get and Set. Two event
 * subscriptions update the activation messages from outside, and ValidateSubscription recomputes
 * them from the license and the cache. The subscriptions stay active until Dispose, so the owner
 * must dispose the model to stop it reacting to events.
 */
using System;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Events;
using Garletor.Platform.Interfaces.Licensing.Subscription;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views.AccountViews
{
    public class AccountDetailsNormalViewModel : ValidationViewModelBase, IAccountDetailsViewModel, IDisposable
    {
        private readonly IDisposable _activationFailEvent;
        private readonly IDisposable _subscriptionDeactivatedEvent;

        /// <summary>
        /// Subscribes at construction. LoginViewModel publishes SubscriptionActivationErrorEvent
        /// when ActivateSubscription fails, and this handler shows that event's message with no
        /// additional text.
        /// </summary>
        public AccountDetailsNormalViewModel(IEventAggregator eventAggregator)
        {
            _activationFailEvent = eventAggregator.GetEvent<SubscriptionActivationErrorEvent>()
                .Subscribe((e) =>
                {
                    ActivationErrorMessage = e.ErrorMessage;
                    ActivationErrorAdditionalMessage = string.Empty;
                    HasValidationErrorMessage = false;
                });

            // On deactivation, both activation messages are cleared and the validation flag is
            // reset, so the page shows no error text.
            _subscriptionDeactivatedEvent = eventAggregator.GetEvent<SubscriptionDeactivatedEvent>()
                .Subscribe((e) =>
                {
                    ActivationErrorMessage = string.Empty;
                    ActivationErrorAdditionalMessage = string.Empty;
                    HasValidationErrorMessage = false;
                });
        }

        public bool HasPackage
        {
            get => Get<bool>();
            set => Set(value);
        }

        public string SubscriptionPackageName
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Computed on every read from the message and never stored; an empty or null message gives
        /// false.
        /// </summary>
        [DependsUpon(nameof(SubscriptionStateErrorMessage))]
        public bool HasSubscriptionStateErrorMessage => !string.IsNullOrEmpty(SubscriptionStateErrorMessage);

        public string SubscriptionStateErrorMessage
        {
            get => Get<string>();
            set => Set(value);
        }

        public bool CanActivateSubscription
        {
            get => Get<bool>();
            set => Set(value);
        }

        public string ActivationErrorMessage
        {
            get => Get<string>();
            set => Set(value);
        }

        [DependsUpon(nameof(ActivationErrorMessage))]
        public bool HasActivationErrorMessage => !string.IsNullOrEmpty(ActivationErrorMessage);

        public string ActivationErrorAdditionalMessage
        {
            get => Get<string>();
            set => Set(value);
        }

        [DependsUpon(nameof(ActivationErrorAdditionalMessage))]
        public bool HasActivationErrorAdditionalMessage => !string.IsNullOrEmpty(ActivationErrorAdditionalMessage);

        public bool IsDataRetrievalInProgress
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool HasValidationErrorMessage
        {
            get => Get<bool>();
            set => Set(value);
        }

        public ICommand ActivateCommand { get; set; }
        public ICommand NavigateCommand { get; set; }

        /// <summary>
        /// The checks run in order, and the first expired state wins. An expired subscription sets
        /// the expired and renew texts, clears the state message and returns early. Otherwise an
        /// expired grace period sets the grace and reconnect texts, and any other case clears both
        /// texts and the validation flag.
        /// </summary>
        public void ValidateSubscription(ISubscriptionLicense subscriptionLicense, ISubscriptionCache subscriptionCache)
        {
            
            if (subscriptionLicense.IsSubscriptionExpired())
            {
                this.ActivationErrorMessage = StringResources.StudioSubscription_LCSubscriptionExpired;
                this.ActivationErrorAdditionalMessage = StringResources.StudioSubscription_LCRenewSubscription;
                this.HasValidationErrorMessage = true;
                this.SubscriptionStateErrorMessage = string.Empty;
                return;
            }
            
            if (subscriptionLicense.IsGracePeriodExpired())
            {
                this.ActivationErrorMessage = StringResources.StudioSubscription_GracePeriodExpired;
                this.ActivationErrorAdditionalMessage = StringResources.StudioSubscription_ReconnectToInternet;
                this.HasValidationErrorMessage = true;
            }
            else
            {
                this.ActivationErrorMessage = string.Empty;
                this.ActivationErrorAdditionalMessage = string.Empty;
                this.HasValidationErrorMessage = false;
            }

            // Only a cache value of true shows the expired state text; false or any other value
            // clears it.
            this.SubscriptionStateErrorMessage = subscriptionCache.IsSubscriptionExpired == true
                ? StringResources.StudioSubscription_LCSubscriptionExpired
                : string.Empty;
        }

        /// <summary>
        /// Ends both event subscriptions so that published events no longer change this model.
        /// </summary>
        public void Dispose()
        {
            _activationFailEvent?.Dispose();
            _subscriptionDeactivatedEvent.Dispose();
        }
    }
}
