/*
 * Creates the single network licensing provider that DataService uses. On the first read of
 * Instance, the Lazy factory builds a SafeNetRMS configuration with file paths under the common
 * application data folder and the local machine name. It then has the factory with the matching
 * ProviderId create the provider, and later reads return that same object.
 */
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Common.Licensing.Provider.SafeNetRMS;
using System;
using System.IO;
using System.Linq;

namespace Garletor.Common.Licensing.NetworkLicenseServer.DataAccess
{
    internal static class NetworkLicensingProvider_Init
    {
        /// <summary>
        /// With its default mode, Lazy&lt;T&gt; runs the factory once even if threads race on first
        /// access. If the factory throws, that exception is cached and rethrown on every later read
        /// of Instance.
        /// </summary>
        private static readonly Lazy<INetworkLicensingServerProvider> _instance =
            new Lazy<INetworkLicensingServerProvider>(() =>
            {
                var providerConfig = CreateSafeNetRMSProviderConfiguration();
                // Single throws when no registered factory, or more than one, has the configured
                // ProviderId.
                return Garletor.Common.Licensing.Provider.Core.LicensingProviderManager.Instance.LicensingProviderFactories.Single(lf => lf.ProviderId == providerConfig.ProviderId).CreateNetworkLicensingProvider(providerConfig);
            });

        private const string StudioLicenseProgramDataFilePath = @"GARLETOR\NetworkLicensingServer\2\Activations";
        private const string StudioLicensedFeaturesProgramDataFilePath = @"GARLETOR\NetworkLicensingServer\2\Features";

        public static INetworkLicensingServerProvider Instance => _instance.Value;

        private static ILicensingProviderConfiguration CreateSafeNetRMSProviderConfiguration()
        {
            return new SafeNetRMSProviderConfiguration(@"SOFTWARE\GARLETOR\NetworkLicensingServer2")
            {
                IsDefault = true,
                Name = "Studio SafeNet RMS configuration",
                LicenseFilePath = GetLicenseFilePath(),
                NetworkLicensingServerName = Environment.MachineName,
                LicensedFeaturesFilePath = GetLicensedFeaturesFilePath(),
                RMSServiceName = "Sentinel RMS License Manager"
            };
        }

        private static string GetLicenseFilePath()
        {
            // Where the common application data folder is C:\ProgramData, this gives
            // C:\ProgramData\GARLETOR\NetworkLicensingServer\2\Activations.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StudioLicenseProgramDataFilePath);
        }

        private static string GetLicensedFeaturesFilePath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), StudioLicensedFeaturesProgramDataFilePath);
        }
    }
}
