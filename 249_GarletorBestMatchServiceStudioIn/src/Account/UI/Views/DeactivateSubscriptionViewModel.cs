/*
 * Backs the deactivate-subscription view. The command deactivates the subscription through the
 * subscription license and then publishes SubscriptionDeactivatedEvent so listeners can react to
 * the change. The display texts read the available subscription name on every access, and the
 * domain-check flag is recomputed on every access.
 */
using System;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Infrastructure;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Events;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.UI.Command;
using System.Windows.Input;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views;

public class DeactivateSubscriptionViewModel : IAuthenticationViewModel
{
    private readonly ISubscriptionLicense _subscriptionLicense;
    private readonly IStudioLicense _studioLicense;

    public DeactivateSubscriptionViewModel(ISubscriptionLicense subscriptionLicense, IStudioLicense studioLicense, IEventAggregator eventAggregator)
    {
        _subscriptionLicense = subscriptionLicense;
        _studioLicense = studioLicense;

        DeactivateSubscriptionCommand = new RelayCommand(() =>
        {
            _subscriptionLicense.DeactivateSubscription(false);
            //Sends an event notifying to any listening panel about the subscription state change
            eventAggregator.Publish(new SubscriptionDeactivatedEvent());
        });
    }

    public ICommand DeactivateSubscriptionCommand { get; }

    public string AvailableSubscriptionDisplayName => _subscriptionLicense.AvailableSubscriptionDisplayName;

    /// <summary>
    /// Built on each read, so it follows the current subscription name rather than the value at
    /// construction.
    /// </summary>
    public string NotWorkingInDomainNetworkText => String.Format(StringResources.StudioSubscription_NotWorkingInDomainNetwork, _subscriptionLicense.AvailableSubscriptionDisplayName);

    public bool HasDomainExecutionLicenceCheckFailed
    {
        get
        {
            // Every read resets the current machine's license validation before returning the
            // result, so a view that reads this repeatedly repeats the reset each time.
            _studioLicense.ResetLicenseValidationForCurrentMachine();
            return _studioLicense.HasDomainExecutionLicenceCheckFailed;
        }
    }
}
