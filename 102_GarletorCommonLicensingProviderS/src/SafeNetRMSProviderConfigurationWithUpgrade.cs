/*
 * Adds three plain settable values to the registry-path-based SafeNetRMS provider configuration so
 * it satisfies the upgrade interface: an upgrade flag and two message strings, with no logic tying
 * them together.
 */
using Garletor.Common.Licensing.Provider.Core;

namespace Garletor.Common.Licensing.Provider.SafeNetRMS
{
    /// <summary>
    /// A <see cref="ILicensingProviderConfigurationWithUpgrade"/> implementation specific to <see cref="SafeNetRMSProvider"/>.
    /// </summary>
    public class SafeNetRMSProviderConfigurationWithUpgrade : SafeNetRMSProviderConfiguration, ILicensingProviderConfigurationWithUpgrade
    {
        /// <summary>
        /// Hands registryPath to the base unchanged, so UpgradeLicense starts false and both
        /// messages start null until set.
        /// </summary>
        public SafeNetRMSProviderConfigurationWithUpgrade(string registryPath) : base(registryPath)
        {
        }

        public bool UpgradeLicense
        {
            get;
            set;
        }

        public string UpgradeLicenseMessage1
        {
            get; set;
        }

        public string UpgradeLicenseMessage2
        {
            get; set;
        }
    }
}
