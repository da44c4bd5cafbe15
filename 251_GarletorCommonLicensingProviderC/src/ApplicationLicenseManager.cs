using System;
using System.Collections.Generic;
using System.Windows;
using Garletor.Common.Licensing.Provider.Core.Helpers;
using Garletor.Common.Licensing.Provider.Core.UI;
using Microsoft.Extensions.Logging;

namespace Garletor.Common.Licensing.Provider.Core
{
    /// <summary>
    /// Lazily creates one licensing provider and caches the license it returns; the cached license
    /// is replaced when the dialog reports activation and dropped when the dialog closes without
    /// it.
    /// </summary>
    public class ApplicationLicenseManager
    {
        private readonly IApplicationLicensingProviderConfiguration _appLicensingProviderConfiguration;
        private readonly ILicensingProviderConfiguration _licensingProviderConfiguration;
        private ILicensingProvider _licensingProvider;
        private IProductLicense _productLicense;
        private LicenseManager _licenseManager;
        private readonly ILicensingProviderManager _licensingProviderManager;

        private readonly ILoggerFactory _loggerFactory;
        private readonly ILogger<ApplicationLicenseManager> _log;

        public ApplicationLicenseManager(
            IApplicationLicensingProviderConfiguration configuration,
            ILicensingProviderManager licensingProviderManager,
            ILoggerFactory loggerFactory)
        {
            // Only the nested configuration is checked here; a null configuration argument fails
            // with a NullReferenceException instead of this ArgumentException.
            if (configuration.Configuration == null)
            {
                throw new ArgumentException(StringResources.LicensingManager_NoLicenseProvidersConfigured);
            }

            _appLicensingProviderConfiguration = configuration;
            // Passing null falls back to the shared provider manager, which is what the
            // two-argument constructor relies on.
            _licensingProviderManager = licensingProviderManager ?? LicensingProviderManager.Instance;
            _loggerFactory = loggerFactory;
            _log = loggerFactory.CreateLogger<ApplicationLicenseManager>();

            _licensingProviderConfiguration = configuration.Configuration;
        }

        public ApplicationLicenseManager(
            IApplicationLicensingProviderConfiguration configuration, 
            ILoggerFactory loggerFactory) : this(configuration, null, loggerFactory)
        {
        }        

        /// <summary>
        /// Set telemetry support for the licensing provider
        /// </summary>
        /// <param name="telemetrySupport"></param>
        public void SetTelemetrySupport(ITelemetrySupport telemetrySupport)
        {
            TelemetryReporter.SetTelemetrySupport(telemetrySupport);
        }

        /// <summary>
        /// Gets the current product license from the current provider
        /// </summary>
        /// <returns></returns>
        public IProductLicense GetCurrentProductLicense()
        {
            if (_productLicense == null)
            {
                _productLicense = GetProductLicense();
            }
            return _productLicense;
        }

        /// <summary>
        /// Gets the product license without consuming seats or usages
        /// </summary>
        /// <returns></returns>
        public IProductLicense GetLicenseWithoutConsumingSeatsOrUsages()
        {
            // A license already cached by GetCurrentProductLicense is returned as is, without
            // calling Authorize again.
            if (_productLicense != null)
            {
                return _productLicense;
            }

            // The result is deliberately not cached, so a later GetCurrentProductLicense fetches
            // from the provider again.
            var productLicense = GetProductLicense();
            productLicense?.Authorize(); // dont consume seat - just gets license to use in License Manager
            return productLicense;
        }

        /// <summary>
        /// Gets the ILicensingDialog to be used by UIs that need to control their own display would could be parented by 
        /// another window e.g. ProjectAutomation
        /// </summary>
        /// <param name="formConfiguration"></param>
        /// <param name="customPages"></param>
        /// <returns></returns>
        public ILicensingDialog GetLicensingDialog(LicensingFormConfiguration formConfiguration, IList<CustomStatusPage> customPages = null)
        {            
            // Fetches and caches the license before the dialog exists, so the close handler can
            // check in a license obtained here.
            var productLicense = GetCurrentProductLicense();           
           
            var licensingProvider = GetCurrentLicensingProvider();

            var msgBox = new WpfMessageBox(formConfiguration.OwnerWindow);
            // Each call replaces the stored LicenseManager; HasBeenActivated and both handlers
            // read whichever dialog was opened last.
            _licenseManager = new LicenseManager(licensingProvider, productLicense, formConfiguration, _appLicensingProviderConfiguration.EnableServerLicensing, msgBox, _loggerFactory);
            var licenseManagerView = new LicenseManagerView(_loggerFactory, msgBox, formConfiguration, new ThemeManager());

            licenseManagerView.Initialize(_licenseManager, customPages);
            licenseManagerView.CloseCommand = _licenseManager.Configuration.CloseCommand;
            licenseManagerView.CloseUI += LicensingDialog_CloseUI;
            licenseManagerView.LicenseStatusChanging += LicensingDialog_Activating;
            return licenseManagerView;
        }

        /// <summary>
        /// A license that reports Activated while the license server is not running does not count
        /// as activated. Reading this before any dialog has been created throws, because
        /// _licenseManager is still null.
        /// </summary>
        private bool HasBeenActivated => _licenseManager.ProductLicense != null &&
                    _licenseManager.ProductLicense.Status == LicenseStatus.Activated &&
                    _licenseManager.ProductLicense.ModeDetail != LicenseModeDetails.LicenseServerNotRunning;
        
        
        /// <summary>
        /// Raised while the license status is changing; only an activated license replaces the
        /// cached one.
        /// </summary>
        private void LicensingDialog_Activating(object sender, EventArgs e)
        {
            if (HasBeenActivated)
            {
                _productLicense = _licenseManager.ProductLicense;
            }
        }

        /// <summary>
        /// Cleanup not activated licenses
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LicensingDialog_CloseUI(object sender, EventArgs e)
        {
            try
            {
                // Check whether the license has been activated during runtime.
                // If not checkin license and don't select it to ensure no other license used than the code has been written for
                if (!HasBeenActivated && _productLicense != null && 
                    _productLicense.ModeDetail != LicenseModeDetails.LicenseServerNotRunning)
                {
                    _productLicense.CheckIn();
                    // Clearing the cache makes the next GetCurrentProductLicense ask the provider
                    // again.
                    _productLicense = null;
                }
            }
            catch (Exception ex)
            {
                // Errors from CheckIn are logged and swallowed so closing the dialog never throws.
                _log.LogError(ex, "Error while performing LicensingDialog cleanup");
            }
        }
        
        /// <summary>
        /// Gets the product license
        /// </summary>
        /// <returns></returns>
        private IProductLicense GetProductLicense()
        {
            var provider = GetCurrentLicensingProvider();
            return provider?.GetProductLicense();
        }

        private ILicensingProvider GetCurrentLicensingProvider()
        {
            if (_licensingProvider == null)
            {               
                // Creation may return null; callers then get a null license, and the provider is
                // created again on the next call.
                _licensingProvider = _licensingProviderManager.CreateProvider(
                    _licensingProviderConfiguration, _appLicensingProviderConfiguration.PreferredProviderId, _loggerFactory);
            }
            return _licensingProvider;
        }

        public void DisposeLicesingProviders()
        {
            // Only the provider created here is disposed; it is not reset, so later calls reuse
            // the disposed instance.
            _licensingProvider?.Dispose();
        }
    }
}
