/*
 * Turns the licence a licensing provider reports into one Authorised flag that the edition,
 * feature and description members read. Initialize resets that flag, builds an
 * ApplicationLicenseManager and authorizes the current product licence, while Uninitialize checks
 * the licence in and clears the state. GetLicensingDialog calls Initialize when no manager exists
 * and again on each status change, and the trial and limit members return fixed values.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Common.Licensing.Provider.Core.UI;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Services.Licensing;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Desktop.Platform.Licensing
{
	/// <summary>
	/// The licence a licensing provider grants for the edition the application's licensing
	/// configuration names (an <see cref="IApplicationLicensingProviderConfiguration"/> the
	/// product registers). It is in force only when the provider gives a licence that is
	/// activated and authorizes its use; then all its features are active and its limits are
	/// lifted. Without a configuration or a licence nothing is licensed.
	/// </summary>
	internal class PerpetualLicense : IPerpetualLicense
	{
		private readonly IContainer _container;
		private readonly ITelemetrySupport _telemetrySupport;
		private readonly ILoggerFactory _loggerFactory;
		private readonly IHelpService _helpService;
		private readonly ILogger _logger;
		private IApplicationLicensingProviderConfiguration _configuration;
		private ApplicationLicenseManager _licenseManager;
		private IProductLicense _productLicense;

		public PerpetualLicense(IContainer container, ITelemetrySupport telemetrySupport, ILoggerFactory loggerFactory, IHelpService helpService)
		{
			_container = container;
			_telemetrySupport = telemetrySupport;
			_loggerFactory = loggerFactory;
			_helpService = helpService;
			_logger = loggerFactory.CreateLogger<PerpetualLicense>();
		}

		public bool Authorised { get; private set; }

		public bool IsTrial => false;

		/// <summary>
		/// EditionIs is a case-insensitive substring test, so a checked-out edition of "Freelance
		/// Plus" makes IsFreelance true.
		/// </summary>
		public bool IsExpress => Authorised && EditionIs("Express");

		public bool IsFreelance => Authorised && EditionIs("Freelance");

		public bool IsProfessional => Authorised && EditionIs("Professional");

		public string LicenseDescription
		{
			get
			{
				if (!Authorised)
				{
					return string.Empty;
				}

				// For a configuration name "Suite" and edition "Pro" this gives "Suite Pro"; a
				// null or empty edition gives the name alone.
				var edition = _configuration.Configuration.CheckedOutEdition;
				return string.IsNullOrEmpty(edition) ? _configuration.Configuration.Name : _configuration.Configuration.Name + " " + edition;
			}
		}

		public int? MaxTargetLanguages => null;

		public int? MaxTranslationUnits => null;

		public bool IsTerminalServicesEnabled { get; set; }

		public bool AllowTerminalServices => IsProfessional;

		/// <summary>
		/// The feature name is not looked at: an authorised licence turns on every feature.
		/// </summary>
		public bool IsFeatureActive(string feature)
		{
			return Authorised;
		}

		public int GetTrialDaysRemaining()
		{
			return 0;
		}

		public void Initialize()
		{
			// Cleared first, so a missing configuration or a provider that throws leaves the
			// application unlicensed rather than keeping an earlier result.
			Authorised = false;
			if (!_container.CanResolve(typeof(IApplicationLicensingProviderConfiguration)))
			{
				_logger.LogWarning("No licensing configuration is registered; the application is not licensed.");
				return;
			}

			try
			{
				_configuration = _container.GetInstance<IApplicationLicensingProviderConfiguration>();
				_licenseManager = new ApplicationLicenseManager(_configuration, _loggerFactory);
				_licenseManager.SetTelemetrySupport(_telemetrySupport);
				_productLicense = _licenseManager.GetCurrentProductLicense();

				// Authorize runs only when a licence was found, and Status is read after it; a
				// licence that authorizes but is not Activated is not in force.
				Authorised = _productLicense != null && _productLicense.Authorize() && _productLicense.Status == LicenseStatus.Activated;
			}
			catch (Exception ex)
			{
				// A provider that fails grants nothing.
				_logger.LogError(ex, "The licence could not be checked.");
				Authorised = false;
			}
		}

		public void Uninitialize()
		{
			try
			{
				// Only an authorised licence is checked in; the providers are disposed either way,
				// and the finally block clears the state even if either call throws.
				if (Authorised)
				{
					_productLicense?.CheckIn();
				}
				_licenseManager?.DisposeLicesingProviders();
			}
			finally
			{
				Authorised = false;
				_productLicense = null;
				_licenseManager = null;
			}
		}

		public LicensingFormConfiguration GetLicensingFormConfiguration()
		{
			return new LicensingFormConfiguration
			{
				ShowHelp = helpId => _helpService.ShowContextHelp("Licensing_" + helpId)
			};
		}

		public ILicensingDialog GetLicensingDialog(LicensingFormConfiguration formConfiguration, IList<CustomStatusPage> customPages = null)
		{
			if (_licenseManager == null)
			{
				Initialize();
			}

			// Initialize can leave the manager null when no configuration is registered or the
			// container fails to give one, hence the second test.
			if (_licenseManager == null)
			{
				throw new InvalidOperationException("No licensing configuration is registered.");
			}

			var dialog = _licenseManager.GetLicensingDialog(formConfiguration, customPages);
			// A licence activated in the dialog is in force once it closes.
			dialog.LicenseStatusChanged += (s, e) => Initialize();
			return dialog;
		}

		private bool EditionIs(string edition)
		{
			// With no configuration or edition the lifted comparison is null >= 0, which is false.
			return _configuration?.Configuration?.CheckedOutEdition?.IndexOf(edition, StringComparison.OrdinalIgnoreCase) >= 0;
		}
	}
}
