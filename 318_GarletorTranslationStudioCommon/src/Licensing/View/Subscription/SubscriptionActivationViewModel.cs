/*
 * Holds the state of the subscription activation view: the account and package names, busy and
 * offering flags, the activate, navigate and switch-account commands, and two error texts.
 * ValidateSubscription turns a subscription package into those error texts and a validation flag.
 * The two Has... flags for the texts are derived from whether each text is empty.
 */
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Licensing.Subscription;

namespace Garletor.TranslationStudio.Common.Licensing.View.Subscription
{
	internal class SubscriptionActivationViewModel : ViewModelBase
	{
		public string AccountName
		{
			get => Get<string>();
			set => Set(value);
		}

		public string ActivationErrorAdditionalMessage
		{
			get => Get<string>();
			set => Set(value);
		}

		public string ActivationErrorMessage
		{
			get => Get<string>();
			set => Set(value);
		}

		public bool CanActivateSubscription
		{
			get => Get<bool>();
			set => Set(value);
		}

		public ICommand CommandActivate { get; set; }
		public ICommand CommandNavigate { get; set; }
		public ICommand CommandSwitchAccount { get; set; }

		/// <summary>
		/// Computed from ActivationErrorAdditionalMessage, which the attribute names as its
		/// dependency; both null and empty give false.
		/// </summary>
		[DependsUpon(nameof(ActivationErrorAdditionalMessage))]
		public bool HasActivationErrorAdditionalMessage => !string.IsNullOrEmpty(ActivationErrorAdditionalMessage);

		[DependsUpon(nameof(ActivationErrorMessage))]
		public bool HasActivationErrorMessage => !string.IsNullOrEmpty(ActivationErrorMessage);

		public bool HasValidationErrorMessage
		{
			get => Get<bool>();
			set => Set(value);
		}

		public bool IsBusy
		{
			get => Get<bool>();
			set => Set(value);
		}

		public string SubscriptionPackageName
		{
			get => Get<string>();
			set => Set(value);
		}

		public bool ShowOffering
		{
			get => Get<bool>();
			set => Set(value);
		}

		public void ValidateSubscription(ISubscriptionPackage subscriptionPackage)
		{
			// A null package counts as expired: null?.IsExpired gives null, and ?? true turns that
			// into true. Expiry is checked before status, so an expired package whose status is
			// IpRestricted still shows the expired message.
			if (subscriptionPackage?.IsExpired ?? true)
			{
				ActivationErrorMessage = StringResources.StudioSubscription_LCSubscriptionExpired;
				ActivationErrorAdditionalMessage = StringResources.StudioSubscription_LCRenewSubscription;
				HasValidationErrorMessage = true;
			}
			else if (subscriptionPackage != null && subscriptionPackage.Status == PackageStatus.NoEntitlement)
			{
				ActivationErrorMessage = StringResources.LanguageCloudSubscription_NoStudioEntitlement;
				ActivationErrorAdditionalMessage = StringResources.StudioSubscription_LCRenewSubscription;
				HasValidationErrorMessage = true;
			}
			else if (subscriptionPackage != null && subscriptionPackage.Status == PackageStatus.IpRestricted)
			{
				ActivationErrorMessage = StringResources.StudioSubscription_IpRestricted;
				ActivationErrorAdditionalMessage = StringResources.StudioSubscription_IpRestrictedInfo;
				HasValidationErrorMessage = true;
			}
			else
			{
				// A valid package sets both texts to empty, so both Has... error flags become
				// false.
				ActivationErrorMessage = string.Empty;
				ActivationErrorAdditionalMessage = string.Empty;
				HasValidationErrorMessage = false;
			}
		}
	}
}
