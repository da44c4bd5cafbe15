using System.Collections.Generic;
using Garletor.Common.Licensing.Provider.Core;

namespace Garletor.Common.Licensing.Provider.SafeNetRMS
{
    /// <summary>
    /// Settings of the <see cref="SafeNetRMSProvider"/>. The license server settings that a user
    /// changes are kept in the registry of the current user under the given path.
    /// </summary>
    public class SafeNetRMSProviderConfiguration : ILicensingProviderConfiguration
    {
        public const string SafeNetRMSProviderId = "Garletor.Common.Licensing.Provider.SafeNetRMS";

        private const string UseLicenseServerValue = "UseLicenseServer";
        private const string LicenseServerValue = "LicenseServer";
        private const string CheckedOutEditionValue = "CheckedOutEdition";

        private readonly LicenseRegistryAccess _registryAccess;

        public SafeNetRMSProviderConfiguration(string registryPath)
        {
            _registryAccess = new LicenseRegistryAccess(registryPath);
        }

        public string ProviderId => SafeNetRMSProviderId;

        public string Name { get; set; }

        /// <summary>
        /// The license file that the license server reads its licenses from.
        /// </summary>
        public string LicenseFilePath { get; set; }

        /// <summary>
        /// A license server fixed by the application; when set, users can't change the server name.
        /// </summary>
        public string NetworkLicensingServerName { get; set; }

        public string TrialActivationId { get; set; }

        public IList<LicenseEdition> AvailableEditions { get; } = new List<LicenseEdition>();

        public bool UseLicenseServer
        {
            get => _registryAccess.ReadValue(UseLicenseServerValue) == bool.TrueString;
            set => _registryAccess.WriteValue(UseLicenseServerValue, value.ToString());
        }

        public string LicenseServer
        {
            get => string.IsNullOrEmpty(NetworkLicensingServerName) ? _registryAccess.ReadValue(LicenseServerValue) : NetworkLicensingServerName;
            set => _registryAccess.WriteValue(LicenseServerValue, value);
        }

        public string CheckedOutEdition
        {
            get => _registryAccess.ReadValue(CheckedOutEditionValue);
            set => _registryAccess.WriteValue(CheckedOutEditionValue, value);
        }

        public bool CanUpdateLicenseServerName()
        {
            return string.IsNullOrEmpty(NetworkLicensingServerName);
        }
    }
}
