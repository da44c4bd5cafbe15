/*
 * Merges a perpetual license and a subscription license into one view of the installed license.
 * The license counts as authorized when the perpetual license is authorised or the subscription is
 * active or in grace. Once authorized, a present subscription takes precedence over the perpetual
 * license for the name, feature checks and language limit. InitializeViaApi initializes the
 * perpetual license, then activates the subscription silently, then records the license name in
 * telemetry, so telemetry sees the post-activation name.
 */
using System;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Services.Licensing;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Threading;

namespace Garletor.Desktop.Platform.Licensing
{
	internal class StudioLicense : IStudioLicense
	{
		private readonly IDomainExecutionChecker _domainExecutionChecker;
		private readonly IJoinableTaskFactory _joinableTaskFactory;
		private readonly IPerpetualLicense _perpetualLicense;
		private readonly ISubscriptionLicense _subscriptionLicense;
		private readonly ITelemetryService _telemetryService;
		private readonly ITerminalServicesChecker _terminalServicesChecker;

		public StudioLicense(IPerpetualLicense perpetualLicense, ISubscriptionLicense subscriptionLicense,
			ITelemetryService telemetryService, IDomainExecutionChecker domainExecutionChecker,
			ITerminalServicesChecker terminalServicesChecker, IJoinableTaskFactory joinableTaskFactory)
		{
			_perpetualLicense = perpetualLicense;
			_subscriptionLicense = subscriptionLicense;
			_telemetryService = telemetryService;
			_domainExecutionChecker = domainExecutionChecker;
			_terminalServicesChecker = terminalServicesChecker;
			_joinableTaskFactory = joinableTaskFactory;
		}

		/// <summary>
		/// Passes whether the active license grants "AllowDomainExecution", which is false when no
		/// license is authorized.
		/// </summary>
		public bool HasDomainExecutionLicenceCheckFailed =>
			_domainExecutionChecker.HasLicenceCheckFailed(IsFeatureActive("AllowDomainExecution"));

		public bool IsExpress => _perpetualLicense.IsExpress;
		/// <summary>
		/// The edition flags OR both sources without checking authorization or which license is
		/// active.
		/// </summary>
		public bool IsFreelance => _perpetualLicense.IsFreelance || _subscriptionLicense.IsFreelance;
		public bool IsProfessional => _perpetualLicense.IsProfessional || _subscriptionLicense.IsProfessional;
		public bool IsSubscription => _subscriptionLicense.HasSubscription;

		/// <summary>
		/// Returns an empty string when unauthorized. With an authorised perpetual license and no
		/// subscription, it returns the perpetual description.
		/// </summary>
		public string LicenseName
		{
			get
			{
				if (IsLicenseAuthorized())
				{
					if (!_subscriptionLicense.HasSubscription)
					{
						return _perpetualLicense.LicenseDescription;
					}

					return _subscriptionLicense.ActiveSubscriptionDisplayName;
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Null when no license is authorized.
		/// </summary>
		public int? MaxTargetLanguages => ActiveLicense?.MaxTargetLanguages;

		private IFeatureBasedLicense ActiveLicense
		{
			get
			{
				if (!IsLicenseAuthorized())
				{
					return null;
				}

				if (_subscriptionLicense.HasSubscription)
				{
					return _subscriptionLicense;
				}

				return _perpetualLicense;
			}
		}

		public void Cleanup()
		{
			_subscriptionLicense.RemoveLocalSubscription(false);
		}

		public void Initialize()
		{
			_perpetualLicense.Initialize();
		}

		public void InitializeViaApi()
		{
			Initialize();
			// Blocks until the asynchronous activation finishes, so RefreshTelemetryData reads the
			// name after activation.
			_joinableTaskFactory.Run(InitializeSubscriptionAsync);
			RefreshTelemetryData();
		}

		public bool IsFeatureActive(string feature)
		{
			// An unauthorized state yields false for every feature.
			return ActiveLicense?.IsFeatureActive(feature) ?? false;
		}

		public bool IsLicenseAuthorized()
		{
			var subscriptionState = _subscriptionLicense.GetState();
			// Grace is accepted the same as an active subscription.
			return _perpetualLicense.Authorised || subscriptionState == SubscriptionState.ActiveSubscription ||
				   subscriptionState == SubscriptionState.Grace;
		}

		public bool IsLicenseValidForCurrentMachine()
		{
			// The reset always runs before HasDomainExecutionLicenceCheckFailed is read.
			ResetLicenseValidationForCurrentMachine();
			if (HasDomainExecutionLicenceCheckFailed)
			{
				return false;
			}

			// Only the perpetual license's AllowTerminalServices is consulted here; the
			// subscription plays no part.
			if (!_perpetualLicense.AllowTerminalServices && _terminalServicesChecker.IsTerminalServicesEnabled())
			{
				return false;
			}

			return true;
		}

		public void RefreshTelemetryData()
		{
			_telemetryService.AddLicenseName(LicenseName);
		}

		public void ReleaseLicense()
		{
			_perpetualLicense.Uninitialize();
			// Blocks until deactivation completes, so disposal below never runs while it is
			// pending.
			_joinableTaskFactory.Run(async () =>
			{
				await _subscriptionLicense.DeactivateAsync(true);
			});

			// Dispose is called only when the subscription object implements IDisposable.
			if (_subscriptionLicense is IDisposable subscriptionLicense)
			{
				subscriptionLicense.Dispose();
			}
		}

		public void ResetLicenseValidationForCurrentMachine()
		{
			_domainExecutionChecker.ResetLicenseCheck();
		}

		private async Task InitializeSubscriptionAsync()
		{
			// Silent activation is skipped for an invalid subscription.
			if (_subscriptionLicense.IsInvalid())
			{
				return;
			}

			await _subscriptionLicense.ActivateSilentAsync();
		}
	}
}
