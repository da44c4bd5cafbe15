using System.Threading.Tasks;
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Common.Licensing.Provider.Core.Exceptions;
using Microsoft.Extensions.Logging;

namespace Garletor.Common.Licensing.Provider.SafeNetRMS
{
    /// <summary>
    /// Licensing through Sentinel RMS: licenses come from the license server or the local license
    /// file, and codes are activated and deactivated with the activation server. The RMS client here
    /// reaches neither, so it gives no license and refuses every activation and deactivation.
    /// </summary>
    public class LicensingProvider : ILicensingProvider
    {
        private readonly SafeNetRMSProviderConfiguration _configuration;
        private readonly ILogger<LicensingProvider> _log;

        public LicensingProvider(SafeNetRMSProviderConfiguration configuration, ILoggerFactory loggerFactory)
        {
            _configuration = configuration;
            _log = loggerFactory.CreateLogger<LicensingProvider>();
            SafeNetRmsProvider = new SafeNetRMSProvider(configuration);
        }

        public SafeNetRMSProvider SafeNetRmsProvider { get; }

        public IProductLicense GetProductLicense()
        {
            return new SafeNetRMSProductLicense(_configuration.UseLicenseServer);
        }

        public string[] GetFeaturesAvailableOnServer()
        {
            return new string[0];
        }

        public Task<ActivationResult> ActivateLicenseAsync(string activationCode, int quantity)
        {
            _log.LogWarning("Activation refused: no activation server reached.");
            return Task.FromException<ActivationResult>(new LicensingProviderException(StringResources.Activation_ServerNotReached));
        }

        public Task DeactivateLicenseAsync(string productKey, string activationId)
        {
            _log.LogWarning("Deactivation refused: no activation server reached.");
            return Task.FromException(new LicensingProviderException(StringResources.Deactivation_ServerNotReached));
        }

        public void Dispose()
        {
        }
    }
}
