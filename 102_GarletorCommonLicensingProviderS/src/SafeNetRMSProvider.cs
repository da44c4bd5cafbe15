using System.IO;

namespace Garletor.Common.Licensing.Provider.SafeNetRMS
{
    /// <summary>
    /// The Sentinel RMS side of the provider: the license file that the license server reads.
    /// </summary>
    public class SafeNetRMSProvider
    {
        private readonly SafeNetRMSProviderConfiguration _configuration;

        public SafeNetRMSProvider(SafeNetRMSProviderConfiguration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// Adds the license string as a line of the license file.
        /// </summary>
        public void InstallLicense(string licenseString)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_configuration.LicenseFilePath));
            File.AppendAllLines(_configuration.LicenseFilePath, new[] { licenseString });
        }
    }
}
