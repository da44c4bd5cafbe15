/*
 * Holds what the subscription details view shows: the account and subscription names, a deactivate
 * command, and a text with a flag for a failed domain execution license check.
 */
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.Common.Licensing.View.Subscription
{
	internal class SubscriptionDetailsViewModel : ViewModelBase
	{
		public ICommand CommandDeactivateSubscription { get; set; }

		public string AccountName
		{
			get => Get<string>();
			set => Set(value);
		}

		public string NotWorkingInDomainNetworkText
		{
			get => Get<string>();
			set => Set(value);
		}

		public string SubscriptionDisplayName
		{
			get => Get<string>();
			set => Set(value);
		}

		public bool HasDomainExecutionLicenceCheckFailed
		{
			get => Get<bool>();
			set => Set(value);
		}
	}
}
