/*
 * Licensing provider built on the static LSAPI calls of the RMS client, with the configuration
 * choosing the server to contact. Every call yields a status, and only zero counts as success. A
 * non-zero status is logged as a warning, turned into a localized message and returned as a
 * faulted task carrying a LicensingProviderException. The methods run synchronously and only wrap
 * their results in tasks. GetProductLicense builds a new license object on each call, so each
 * object keeps its own grant and handle.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Common.Licensing.Provider.Core.Exceptions;
using Microsoft.Extensions.Logging;
using SentinelRMSCore.Interface;

namespace Garletor.Common.Licensing.Provider.SafeNetRMS
{
    /// <summary>
    /// Licensing through Sentinel RMS: licenses come from the license server or the local license
    /// file, and codes are activated and deactivated with the activation server, each through the
    /// RMS client, whose status decides the answer.
    /// </summary>
    public class LicensingProvider : ILicensingProvider
    {
        private readonly SafeNetRMSProviderConfiguration _configuration;
        private readonly ILogger<LicensingProvider> _log;

        public LicensingProvider(SafeNetRMSProviderConfiguration configuration, ILoggerFactory loggerFactory)
        {
            _configuration = configuration;
            _log = loggerFactory.CreateLogger<LicensingProvider>();
            // Built once from the same configuration and exposed so that callers can install
            // license lines into the license file.
            SafeNetRmsProvider = new SafeNetRMSProvider(configuration);
        }

        public SafeNetRMSProvider SafeNetRmsProvider { get; }

        public IProductLicense GetProductLicense()
        {
            return new SafeNetRMSProductLicense(_configuration);
        }

        public string[] GetFeaturesAvailableOnServer()
        {
            // The server is set again on every call, because SafeNetRMSProductLicense.Authorize
            // sets it to null when the local license file is used.
            LSAPI.VLSsetContactServer(_configuration.LicenseServer);
            var features = new List<string>();
            var featureInfo = new VLSfeatureInfo();
            // Features are read by index, with the current count as the next index, and the loop
            // stops at the first non-zero status. With three features the calls use indexes 0, 1
            // and 2, and the call with index 3 ends the loop. The same struct is refilled each
            // round, and only its name is kept.
            while (LSAPI.VLSgetFeatureInfo(null, null, features.Count, null, ref featureInfo) == 0)
            {
                features.Add(featureInfo.feature_name);
            }
            return features.ToArray();
        }

        public Task<ActivationResult> ActivateLicenseAsync(string activationCode, int quantity)
        {
            // The response text is read only when the status is zero.
            uint status = LSAPI.VLSactivateLicense(activationCode, quantity, out string response);
            if (status != 0)
            {
                string reason = StatusErrorHelper.GetErrorMsgString(status);
                _log.LogWarning("Activation refused: {0}", reason);
                return Task.FromException<ActivationResult>(new LicensingProviderException(string.Format(StringResources.Activation_Refused, reason)));
            }
            // The XML answer is mapped onto ActivationResult; a malformed answer throws here,
            // synchronously, not as a faulted task.
            return Task.FromResult((ActivationResult)new XmlSerializer(typeof(ActivationResult)).Deserialize(new StringReader(response)));
        }

        public Task DeactivateLicenseAsync(string productKey, string activationId)
        {
            uint status = LSAPI.VLSdeactivateLicense(productKey, activationId);
            if (status != 0)
            {
                string reason = StatusErrorHelper.GetErrorMsgString(status);
                _log.LogWarning("Deactivation refused: {0}", reason);
                return Task.FromException(new LicensingProviderException(string.Format(StringResources.Deactivation_Refused, reason)));
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Holds nothing to release; seats are given back by SafeNetRMSProductLicense.CheckIn.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
