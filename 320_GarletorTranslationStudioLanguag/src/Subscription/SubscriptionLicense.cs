/*
 * Manages a desktop subscription license. It reads the persisted subscription record from a local
 * repository and registers this device against a cloud entitlement through an encrypted API
 * session. It then answers feature, edition, quota and state questions from that record and from a
 * cached subscription package. Network status decides whether answers come from the cache or from
 * the stored record. When offline, the grace period stored in the record is spent in chunks of at
 * most three minutes, and each chunk arms a one-shot timer whose handler re-checks expiry,
 * re-activates online or consumes more grace. Login and logout events from the cloud service
 * reload or wipe the local state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioSubscription;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Account;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Services.Licensing;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.Platform.Interfaces.Threading;
using Garletor.Platform.Interfaces.Timers;
using Garletor.TranslationStudio.LanguageCloud.Subscription.Data;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription
{
	internal class SubscriptionLicense : ISubscriptionLicense
	{
		/// <summary>
		/// Benefit name matched case-insensitively in the cached package to read the
		/// target-language quota.
		/// </summary>
		private const string TargetLanguagesBenefitName = "PROJECT_TARGET_LANGUAGES";
		/// <summary>
		/// Returned whenever no quota can be determined, including after any exception in the quota
		/// lookup.
		/// </summary>
		private const int DefaultTargetLanguageLimit = -1;
		private readonly IEncrypter _encrypter;
		private readonly IRepository<StudioSubscriptionData> _subscriptionRepository;
		private readonly ILanguageCloudService _languageCloudService;
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILogger _log;
		private readonly ITerminalServicesChecker _terminalServicesChecker;
		private readonly IPerpetualLicense _perpetualLicense;
		private readonly ITelemetryService _telemetryService;
		private readonly IDeviceIdentifier _deviceIdentification;
		private readonly INetworkConnectivity _networkConnectivity;
		private readonly IJoinableTaskFactory _joinableTaskFactory;
		private readonly ISubscriptionCache _subscriptionCache;
		private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
		/// <summary>
		/// Current subscription record; null before loading, after removal, or when nothing is
		/// stored. Its status, grace period and session duration drive activation and the timer.
		/// </summary>
		private StudioSubscriptionData _subscriptionData;
		/// <summary>
		/// Entitlement strings copied from the record on load; while null, every feature check
		/// returns false.
		/// </summary>
		private List<string> _subscriptionEntitlements;
		/// <summary>
		/// Edition parsed from the first entitlement string that names a SubscriptionEdition
		/// member; tested as a set of flag bits.
		/// </summary>
		private SubscriptionEdition? _subscriptionEdition;
		/// <summary>
		/// Result of the last grace-period grant; the timer paths re-arm only when it is true.
		/// </summary>
		private bool _canConsumeGracePeriod;
		/// <summary>
		/// One-shot timer whose interval is the session duration in minutes; Dispose sets it to
		/// null.
		/// </summary>
		private ITimer _timer;

		public SubscriptionLicense(IRepository<StudioSubscriptionData> subscriptionRepository,
			IEncrypter encrypter,
			ILanguageCloudService languageCloudService,
			IApiClientBuilder apiClientBuilder,
			IDeviceIdentifier deviceIdentification,
			INetworkConnectivity networkConnectivity,
			IEventAggregator eventAggregator,
			ITelemetryService telemetryService,
			ITimerWrapperFactory timerFactory,
			ILogger<SubscriptionLicense> logger,
			ITerminalServicesChecker terminalServicesChecker,
			IPerpetualLicense perpetualLicense,
			ISubscriptionCache subscriptionCache,
			IJoinableTaskFactory joinableTaskFactory,
			ILanguageCloudUriHelper languageCloudUriHelper)
		{
			_encrypter = encrypter;
			_subscriptionRepository = subscriptionRepository;
			_languageCloudService = languageCloudService;
			_apiClientBuilder = apiClientBuilder;
			_deviceIdentification = deviceIdentification;
			_eventAggregator = eventAggregator;
			_networkConnectivity = networkConnectivity;
			_log = logger;
			_terminalServicesChecker = terminalServicesChecker;
			_perpetualLicense = perpetualLicense;
			_subscriptionCache = subscriptionCache;
			_joinableTaskFactory = joinableTaskFactory;
			_telemetryService = telemetryService;
			_languageCloudUriHelper = languageCloudUriHelper;

			// AutoReset is off, so each session period fires once and ResetTimer has to re-arm it
			// explicitly.
			_timer = new AdaptedWindowsTimer();
			_timer.Elapsed += HandleTimerElapsed;
			_timer.AutoReset = false;
			_canConsumeGracePeriod = true;
			// These handlers reload the stored record on login, and deactivate and delete it on
			// logout.
			_languageCloudService.LoginStatusChanged += HandleLoginStatusChanged;
			_languageCloudService.LoggingOut += HandleLoggingOut;
		}

		public bool HasSubscription
		{
			get
			{
				// Only a record whose status is Success counts; a stored failure record reports
				// false.
				return _subscriptionData?.Status == SubscriptionStatus.Success;
			}
		}

		public string AvailableSubscriptionDisplayName
		{
			get
			{
				var subscription = GetAvailableSubscriptionLicense();
				return subscription?.Name;
			}
		}

		public string ActiveSubscriptionDisplayName
		{
			get
			{
				var subscription = GetActiveSubscriptionLicense();
				return subscription?.Name;
			}
		}

		public string SubscriptionAccountName
		{
			get
			{
				return _subscriptionData?.TenantFriendlyName;
			}
		}

		/// <summary>
		/// Computed on each read, so every access goes through the quota lookup again.
		/// </summary>
		public int? MaxTargetLanguages => GetTargetLanguagesQuota();

		/// <summary>
		/// A subscription's benefits set no limit on translation units.
		/// </summary>
		public int? MaxTranslationUnits => null;

		/// <summary>
		/// Online, returns the size of the target-languages benefit from the cached package, or -1
		/// when the package or the benefit is missing. Offline, returns the quota stored at
		/// registration. A null record or a null stored quota throws inside the try and yields -1.
		/// Example: a benefit of size 5 returns 5.
		/// </summary>
		private int? GetTargetLanguagesQuota()
		{
			try
			{
				if (CanConnectToService)
				{
					var package = _subscriptionCache.Get(null, force: false);
					var targetLanguages = package?.Benefits?.FirstOrDefault(item => item.Name.Equals(TargetLanguagesBenefitName, StringComparison.OrdinalIgnoreCase));
					return (int?)targetLanguages?.Size ?? DefaultTargetLanguageLimit;
				}
				return _subscriptionData.TargetLanguagesQuota.Value;
			}
			catch (Exception e)
			{
				_log.LogError(e, e.Message);
				return DefaultTargetLanguageLimit;
			}
		}

		public bool CanConnectToService
		{
			get
			{
				return _networkConnectivity.Status == ConnectivityStatus.Online;
			}
		}

		public bool IsActive
		{
			get;
			private set;
		}

		public bool IsFreelance => IsSubscriptionEdition(SubscriptionEdition.FreelanceEdition);
		public bool IsProfessional => IsSubscriptionEdition(SubscriptionEdition.ProfessionalEdition);

		/// <summary>
		/// Registers when the cached package for the record's tenant holds a recognised
		/// entitlement; otherwise it tries to spend grace period. The resulting record status then
		/// decides the result. A null or Fail status and each denied status set IsActive false and
		/// return a localized message. Any other status marks the license active and restarts the
		/// session timer.
		/// </summary>
		public async Task<IActivationResult> ActivateAsync()
		{
			var errorMessage = string.Empty;
			var subscription = GetActiveSubscriptionLicense();
			if (subscription != null)
			{
				// Can register only if subscription has a valid license
				await RegisterAsync(subscription.EntitlementId);
			}
			else
			{
				ActivateGracePeriod();
			}

			switch (_subscriptionData?.Status)
			{
				case null:
				case SubscriptionStatus.Fail:
					IsActive = false;
					errorMessage = StringResources.GeneralPage_DataLoadError;
					return new ActivationResult { Successful = false, ErrorMessage = errorMessage };
				case SubscriptionStatus.DeniedMaxDeviceConcurrencyReached:
					IsActive = false;
					// The concurrency message shows the entitlement's permitted instance count, or
					// 0 when no entitlement was found.
					errorMessage = String.Format(StringResources.SubscriptionLicense_MaximumNumberOfConcurrentDevicesReached, subscription == null ? 0 : subscription.Size);
					return new ActivationResult { Successful = false, ErrorMessage = errorMessage };
				case SubscriptionStatus.DeniedMaxDeviceRegistrationReached:
					IsActive = false;
					errorMessage = StringResources.SubscriptionLicense_MaximumNumberOfDevicesReached;
					return new ActivationResult { Successful = false, ErrorMessage = errorMessage };
				case SubscriptionStatus.DeniedRemoteNotAvailable:
					IsActive = false;
					errorMessage = StringResources.SubscriptionLicense_DeniedRemoteNotAvailable;
					return new ActivationResult { Successful = false, ErrorMessage = errorMessage };
				// Success and any other unlisted status fall through to activation.
				default:
					break;
			}

			IsActive = true;
			// Re-arms the timer from the session duration that the registration or the grace grant
			// just stored.
			ResetTimer();
			return new ActivationResult { Successful = true, ErrorMessage = errorMessage };
		}

		public async Task ActivateSilentAsync()
		{
			// Note: It is important to first login to language cloud before we check for subscription
			// Also will prevent a licensing check
			_languageCloudService.EnsureLoggedIn(new LoginInformation { ShowLoginDialog = false, TriggerLicenseCheck = false });

			// exit if the subscription is expired
			if (IsExpired())
			{
				_log.LogWarning("Subscription expired");
				// Passing false also deletes the stored record, so no grace period survives an
				// expired subscription.
				await DeactivateAsync(false);
				return;
			}

			var activationResult = await ActivateAsync();
			if (activationResult.Successful)
			{
				_log.LogInformation("Subscription activated silently");
			}
			else
			{
				_log.LogError("Subscription activation failed silently with error: {0}{1}", Environment.NewLine, activationResult.ErrorMessage);
			}
		}

		/// <summary>
		/// True only when all of these hold: the cached package exists and is not expired, grace is
		/// not used up offline, an entitlement benefit is available, and there is no authorised
		/// non-trial perpetual license. A missing package makes the first comparison false, because
		/// null == false evaluates to false.
		/// </summary>
		public bool CanActivate()
		{
			return _subscriptionCache.Get(null, force: false)?.IsExpired == false &&
				!IsGracePeriodExpired() &&
				!string.IsNullOrEmpty(AvailableSubscriptionDisplayName) &&
				!(_perpetualLicense.Authorised && !_perpetualLicense.IsTrial);
		}

		/// <summary>
		/// Unregisters the device only while online with a successful record. Server errors are
		/// logged and tracked but do not stop local removal, which runs in every case.
		/// </summary>
		public async Task DeactivateAsync(bool keepGracePeriod)
		{
			try
			{
				if (_subscriptionData != null
					&& _subscriptionData.Status == SubscriptionStatus.Success
					&& CanConnectToService)
				{
					// This client gets no base URL, encryption or tenant settings, unlike the one
					// built for registration.
					var studioSubscriptionService = _apiClientBuilder
						.CreateConfigurator()
						.GetClient<IStudioSubscriptionService, StudioSubscriptionService>();
					await studioSubscriptionService.UnregisterAsync(_subscriptionData.StudioInstanceId, _subscriptionData.LCEntitlementId, CancellationToken.None);
				}
			}
			catch (Exception e)
			{
				_log.LogError(e, e.Message);
				_telemetryService.TrackException(e);
			}
			RemoveLocalSubscription(keepGracePeriod);
		}

		/// <summary>
		/// A second call finds the timer null and only assigns null again.
		/// </summary>
		public void Dispose()
		{
			if (_timer != null)
			{
				_timer.Enabled = false;
				_timer.Elapsed -= HandleTimerElapsed;
				_timer.Dispose();
			}

			_timer = null;
		}

		/// <summary>
		/// Explicit entitlement strings are checked first. Otherwise a fixed table grants the
		/// baseline features to any loaded subscription, one feature to editions carrying the
		/// freelance bit, and a set of features to editions carrying the professional bit. Example:
		/// "AllowTQA" returns true with a professional edition and false without it. Matching is
		/// ordinal and case-sensitive.
		/// </summary>
		public bool IsFeatureActive(string feature)
		{
			if (_subscriptionEntitlements == null)
			{
				return false;
			}

			// explicit entitlements (per studio license)
			if (_subscriptionEntitlements.Contains(feature))
			{
				return true;
			}

			// edition/feature based rules
			switch (feature)
			{
				// all edition features
				case "AllowOpenDocument":
				case "AllowOpenRemoteProject":
				case "AllowOpenStudioPackage":
				case "AllowOpenLocalProject":
				case "AllowProjectCreation":
				case "AllowTMAdmin":
				case "AllowAlignment":
				case "AllowUpdateFromReviewedTarget":
				case "AllowSupportingApplications":
				case "AllowMultipleTranslationMemories":
				case "AllowServerBasedTranslationMemories":
					return true;
				// freelance edition features
				case "AllowTQAForPackageProjects":
					return IsSubscriptionEdition(SubscriptionEdition.FreelanceEdition);
				// professional edition features
				case "AllowPerfectMatch":
				case "AllowPackageCreation":
				case "AllowDomainExecution":
				case "AllowCustomTaskSequences":
				case "AllowUnlimitedLanguages":
				case "AllowTQA":
				case "AllowPublishProject":
					return IsSubscriptionEdition(SubscriptionEdition.ProfessionalEdition);
			}
			return false; // undefined (unsupported) features
		}

		/// <summary>
		/// Online with a cached package for the record's tenant, the package's own flag decides.
		/// Otherwise, including online with no package, the subscription counts as expired when
		/// there is no record or no grace left. Example: offline with GracePeriod 2 returns false;
		/// with 0 it returns true.
		/// </summary>
		public bool IsExpired()
		{
			if (CanConnectToService)
			{
				var subscriptionPackage = _subscriptionCache.Get(_subscriptionData?.TenantId, force: false);
				if (subscriptionPackage != null)
				{
					return subscriptionPackage.IsExpired;
				}
			}
			return (_subscriptionData == null || _subscriptionData.GracePeriod <= 0d);
		}

		/// <summary>
		/// Reloading from the store doubles as the validity check, so this call replaces the
		/// in-memory record and may delete a mismatched stored one.
		/// </summary>
		public bool IsInvalid()
		{
			return !LoadSubscriptionFromLocalStore();
		}

		/// <summary>
		/// Always clears in-memory state and stops the timer. The persisted record, which holds the
		/// remaining grace period, is deleted only when keepGracePeriod is false. Repository
		/// failures are tracked and logged, not rethrown.
		/// </summary>
		public void RemoveLocalSubscription(bool keepGracePeriod)
		{
			IsActive = false;
			_timer.Enabled = false;
			_subscriptionData = null;
			_subscriptionEntitlements = null;
			_subscriptionEdition = null;
			if (!keepGracePeriod)
			{
				try
				{
					_subscriptionRepository.Remove();
				}
				catch (Exception e)
				{
					_telemetryService.TrackException(e);
					_log.LogError(e, "Subscription licensing");
				}
			}
		}

		/// <summary>
		/// With a successful record and a connection, the result is Expired, or Available when the
		/// tenant's package holds an entitlement, or otherwise NotAvailable. With a successful
		/// record but no connection, it is ConnectToService while grace remains and
		/// GracePeriodExpired after that. Without a successful record it is NotAvailable.
		/// </summary>
		public SubscriptionState GetState()
		{
			if (HasSubscription)
			{
				if (CanConnectToService)
				{
					if (IsExpired())
					{
						return SubscriptionState.Expired;
					}
					if (GetActiveSubscriptionLicense() != null)
					{
						return SubscriptionState.Available;
					}
					return SubscriptionState.NotAvailable;
				}
				else
				{
					if (!IsGracePeriodExpired())
					{
						return SubscriptionState.ConnectToService;
					}
					else
					{
						return SubscriptionState.GracePeriodExpired;
					}
				}
			}
			else
			{
				return SubscriptionState.NotAvailable;
			}
		}

		/// <summary>
		/// Grace can only be expired while offline; online this returns false whatever the record
		/// holds.
		/// </summary>
		internal bool IsGracePeriodExpired()
		{
			return !CanConnectToService && (_subscriptionData == null || _subscriptionData.GracePeriod <= 0d);
		}

		/// <summary>
		/// Replaces the in-memory record from the repository. If the record's studio instance id
		/// differs from this device's, it tracks telemetry, deletes the record and returns false.
		/// Otherwise it rebuilds entitlements and edition, and returns whether a record was loaded.
		/// </summary>
		internal bool LoadSubscriptionFromLocalStore()
		{
			_subscriptionData = _subscriptionRepository.Get();

			var studioInstanceId = _deviceIdentification.GetStudioInstanceId();

			if (_subscriptionData != null && _subscriptionData.StudioInstanceId != studioInstanceId)
			{
				_log.LogError("Saved StudioInstanceId = {0} mismatch local StudioInstanceId = {1}", _subscriptionData.StudioInstanceId, studioInstanceId);
				TrackTelemetryData(studioInstanceId, _subscriptionData);
				RemoveLocalSubscription(keepGracePeriod: false);
				return false;
			}

			// ToList takes a snapshot, so feature checks use the entitlements as they were at load
			// time.
			_subscriptionEntitlements = _subscriptionData?.StudioEntitlements?.ToList();

			// extract the edition type from the entitlements at this point
			_subscriptionEdition = null;
			// Enum.IsDefined on a string matches exact, case-sensitive member names; the first
			// match wins and TryParse then converts it.
			var editionStr = _subscriptionEntitlements?.FirstOrDefault(x => Enum.IsDefined(typeof(SubscriptionEdition), x));
			if (!string.IsNullOrEmpty(editionStr) && Enum.TryParse(editionStr, out SubscriptionEdition edition))
			{
				_subscriptionEdition = edition;
			}

			return _subscriptionData != null;
		}

		/// <summary>
		/// Tries to carve up to three minutes from the remaining grace. On success it persists the
		/// reduced grace and the new session duration, then reloads so that state reflects the
		/// store. On failure it deactivates in memory and publishes a licensing event with empty
		/// texts.
		/// </summary>
		internal void ActivateGracePeriod()
		{
			_canConsumeGracePeriod = GrantOfflineUsageAdjustingTimeIntervals(3);
			if (_canConsumeGracePeriod)
			{
				_subscriptionRepository.Persist(_subscriptionData);
				// The reload re-checks the instance id and rebuilds entitlements and edition from
				// the record just persisted.
				LoadSubscriptionFromLocalStore();
			}
			else
			{
				IsActive = false;
				_eventAggregator.Publish(new SubscriptionLicensingEvent(string.Empty, string.Empty));
			}
		}

		/// <summary>
		/// Without an entitlement id it re-registers the stored entitlement and instance id; with
		/// one it uses that entitlement and this device's instance id. The request goes, inside an
		/// encrypted session, to the API endpoint of the region matching the selected account, and
		/// the decrypted JSON becomes the new record. On success the record is persisted with the
		/// current target-language quota and reloaded. Any other status persists a minimal record
		/// carrying only status, instance id and tenant name.
		/// </summary>
		private async Task RegisterAsync(string entitlementId = null)
		{
			try
			{
				string studioInstanceIdToRegister;
				string entitlementIdToRegister;
				if (entitlementId == null)
				{
					entitlementIdToRegister = _subscriptionData.LCEntitlementId;
					studioInstanceIdToRegister = _subscriptionData.StudioInstanceId;
				}
				else
				{
					entitlementIdToRegister = entitlementId;
					studioInstanceIdToRegister = _deviceIdentification.GetStudioInstanceId();
				}

				var deviceDescription = _deviceIdentification.GetDeviceDescription();
				string responseDecrypted = null;
				// note: due to multi-tenancy we have to find the account region by matching account's region code
				var source = _languageCloudService.ApiContext;
				IAccount account = _languageCloudService.SelectedAccount;
				// A region is chosen by exact region-code match; when none matches, a null
				// endpoint is handed to EnforceScheme.
				var region = source.Regions.FirstOrDefault(r => r.RegionCode.Equals(account.RegionCode));
				var baseUrl = _languageCloudUriHelper.EnforceScheme(region?.Endpoints.ApiEndpoint);
				using (var encryptionContext = await _encrypter.EstablishSessionAsync(_subscriptionData?.TenantId, baseUrl))
				{
					var studioSubscriptionService = _apiClientBuilder
						.CreateConfigurator()
						.WithBaseUrl(baseUrl)
						.WithEncryption(encryptionContext)
						.WithMultiTenant(_subscriptionData?.TenantId)
						.GetClient<IStudioSubscriptionService, StudioSubscriptionService>();
					var responseRegisterEncryped = await studioSubscriptionService.RegisterAsync(studioInstanceIdToRegister, entitlementIdToRegister, deviceDescription, _terminalServicesChecker.IsTerminalServicesEnabled(), CancellationToken.None);
					// Decryption needs the session context, so it runs before the using block
					// disposes it.
					responseDecrypted = _encrypter.DecryptWithinSession(responseRegisterEncryped, encryptionContext);
				}
				var registerSubscriptionData = JsonConvert.DeserializeObject<StudioSubscriptionData>(responseDecrypted);
				// Keeps the friendly name from the previous record, falling back to the service's
				// account name.
				registerSubscriptionData.TenantFriendlyName = _subscriptionData?.TenantFriendlyName ?? _languageCloudService.AccountName;

				if (registerSubscriptionData.Status == SubscriptionStatus.Success)
				{
					// The quota is read now and stored so that offline reads in
					// GetTargetLanguagesQuota can return it.
					registerSubscriptionData.TargetLanguagesQuota = GetTargetLanguagesQuota();
					_subscriptionRepository.Persist(registerSubscriptionData);
					LoadSubscriptionFromLocalStore();
				}
				else
				{
					_subscriptionData = new StudioSubscriptionData
					{
						Status = registerSubscriptionData.Status,
						StudioInstanceId = _deviceIdentification.GetStudioInstanceId(),
						TenantFriendlyName = registerSubscriptionData.TenantFriendlyName
					};
					_subscriptionRepository.Persist(_subscriptionData);
				}
			}
			catch (Exception e)
			{
				// A failure while offline with a successful record spends grace instead of
				// discarding the record. Any other failure is tracked, and memory and store are
				// wiped, so ActivateAsync sees a null record and reports the data load error.
				if (HasSubscription && !CanConnectToService)
				{
					// we did have a valid subscription and lost connection to service
					ActivateGracePeriod();
				}
				else
				{
					_telemetryService.TrackException(e);
					_subscriptionData = new StudioSubscriptionData()
					{
						Status = SubscriptionStatus.Fail,
						StudioInstanceId = _deviceIdentification.GetStudioInstanceId()
					};
					RemoveLocalSubscription(keepGracePeriod: false);
				}
			}
		}

		/// <summary>
		/// Searches the default cached package for the first benefit whose upper-cased name parses
		/// as a StudioEntitlements value. It returns that name with the benefit size as the allowed
		/// instance count, or null when no benefit parses.
		/// </summary>
		private SubscriptionEntitlementData GetAvailableSubscriptionLicense()
		{
			var subscriptionPackage = _subscriptionCache.Get(null, force: false);
			var entitlementEntry = subscriptionPackage?.Benefits?.FirstOrDefault(item => Enum.TryParse(item.Name.ToUpperInvariant(), out StudioEntitlements result));

			return entitlementEntry == null
				? null
				: new SubscriptionEntitlementData
				{
					EntitlementId = entitlementEntry.Name.ToUpperInvariant(),
					Size = (int)entitlementEntry.Size // permissible studio instances
				};
		}

		/// <summary>
		/// Same lookup as GetAvailableSubscriptionLicense, but against the package of the loaded
		/// record's tenant.
		/// </summary>
		private SubscriptionEntitlementData GetActiveSubscriptionLicense()
		{
			var subscriptionPackage = _subscriptionCache.Get(_subscriptionData?.TenantId, force: false);
			var entitlementEntry = subscriptionPackage?.Benefits?.FirstOrDefault(item => Enum.TryParse(item.Name.ToUpperInvariant(), out StudioEntitlements result));

			return entitlementEntry == null
				? null
				: new SubscriptionEntitlementData
				{
					EntitlementId = entitlementEntry.Name.ToUpperInvariant(),
					Size = (int)entitlementEntry.Size // permissible studio instances
				};
		}

		/// <summary>
		/// Stops the timer, then restarts it only for a positive session duration; a null record or
		/// a zero duration leaves it stopped. Example: a duration of 3 gives an interval of 180000
		/// ms.
		/// </summary>
		private void ResetTimer()
		{
			_timer.Enabled = false;
			var sessionDurationInMinutes = _subscriptionData?.SessionDuration ?? -1;
			if (sessionDurationInMinutes > 0)
			{
				_timer.AutoReset = false;
				_timer.Interval = TimeSpan.FromMinutes(sessionDurationInMinutes).TotalMilliseconds;
				_timer.Enabled = true;
			}
		}

		/// <summary>
		/// Clearing first means later lookups start from an empty cache. Run blocks this
		/// synchronous handler until the asynchronous deactivation completes.
		/// </summary>
		private void HandleLoggingOut(object sender, EventArgs e)
		{
			_subscriptionCache.Clear();

			// Silently clean up the local store and deactivate this license.
			_joinableTaskFactory.Run(async () => await DeactivateAsync(keepGracePeriod: false));
		}

		/// <summary>
		/// Reloads only on login. Exceptions are logged rather than propagated back to the event
		/// source.
		/// </summary>
		private void HandleLoginStatusChanged(object sender, EventArgs e)
		{
			try
			{
				if (_languageCloudService.IsLoggedIn())
				{
					LoadSubscriptionFromLocalStore();
				}
				// else ignore removing permissions at this point. There will be a LoggingOut event.
				_log.LogInformation("Executed CloudStatusChanged for SubscriptionLicense.");
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "SubscriptionLicense: Error while handling LoginStatusChanged");
			}
		}

		/// <summary>
		/// Runs at the end of each session period. If the subscription has expired, it stops
		/// activity and publishes an event. If the device is offline or login fails, it spends
		/// another grace chunk and re-arms while grace lasts. Online and logged in, it
		/// re-activates, which re-registers and re-arms on success, or wipes local state and
		/// publishes the error on failure. Any exception falls back to grace and publishes an event
		/// once grace is gone.
		/// </summary>
		private void HandleTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Disabled first so that a long-running check cannot overlap with a new tick; each
			// success path re-arms it.
			_timer.Enabled = false;

			// check if the subscription is still active as we might be connected to the cloud, 
			// or in grace period mode
			if (IsExpired())
			{
				IsActive = false;
				_eventAggregator.Publish(new SubscriptionLicensingEvent(null, string.Empty));
			}
			else
			{
				try
				{
					if (!CanConnectToService)
					{
						ActivateGracePeriod();
						if (_canConsumeGracePeriod)
						{
							ResetTimer();
						}
						return;
					}

					// ensure that login happens before update the subscription
					var loggedIn = _languageCloudService.EnsureLoggedIn(new LoginInformation());
					if (loggedIn)
					{
						// update the session and the entitlements
						var response = _joinableTaskFactory.Run(ActivateAsync);

						if (!response.Successful)
						{
							// Deletes the stored record as well, so no grace is left for a later
							// offline start.
							RemoveLocalSubscription(false);
							_log.LogError(response.ErrorMessage);
							_eventAggregator.Publish(new SubscriptionLicensingEvent(response.ErrorMessage, string.Empty));
						}
					}
					else
					{
						ActivateGracePeriod();
						if (_canConsumeGracePeriod)
						{
							ResetTimer();
						}
					}
				}
				catch (Exception ex)
				{
					_log.LogDebug(ex, "Timer error. Activating grace period.");
					ActivateGracePeriod();
					if (_canConsumeGracePeriod)
					{
						ResetTimer();
					}
					else
					{
						_eventAggregator.Publish(new SubscriptionLicensingEvent(null, string.Empty));
					}
				}
			}
		}

		/// <summary>
		/// Grants nothing unless the record succeeded and has grace left. Otherwise it sets the
		/// session to the smaller of the remaining grace and the requested minutes, and subtracts
		/// that from the grace. Example: GracePeriod 5 with 3 gives a session of 3 and leaves 2,
		/// then a session of 2 leaves 0, and the next call returns false.
		/// </summary>
		private bool GrantOfflineUsageAdjustingTimeIntervals(int minutes)
		{
			if (_subscriptionData?.Status != SubscriptionStatus.Success || _subscriptionData.GracePeriod <= 0)
			{
				return false;
			}

			_subscriptionData.SessionDuration = (int)Math.Min(_subscriptionData.GracePeriod, minutes);
			_subscriptionData.GracePeriod -= _subscriptionData.SessionDuration;

			return true;
		}
		
		/// <summary>
		/// False when no edition was parsed; otherwise true when the loaded edition shares any bit
		/// with the requested one.
		/// </summary>
		private bool IsSubscriptionEdition(SubscriptionEdition edition)
		{
			// note: editions are defined so that examining more than one bit at a time is valid
			return _subscriptionEdition.HasValue && ((_subscriptionEdition & edition) != 0);
		}

		/// <summary>
		/// Sends an invalid-license telemetry event with the user, the tenant and both instance
		/// ids, so the stored and local ids can be compared.
		/// </summary>
		private void TrackTelemetryData(string studioInstanceId, StudioSubscriptionData subscriptionData)
		{
			var trackingEvent = new TrackingEvent(Constants.InvalidLicenseEventName);
			trackingEvent.Properties.Add("UserId", subscriptionData.UserId);
			trackingEvent.Properties.Add("TenantID", subscriptionData.TenantId);
			trackingEvent.Properties.Add("Local_StudioInstanceId", studioInstanceId);
			trackingEvent.Properties.Add("Subscription_StudioInstanceID", subscriptionData.StudioInstanceId);
			_telemetryService.TrackEvent(trackingEvent);
		}
	}
}
