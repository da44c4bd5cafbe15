using System.Collections.Generic;
using System.Linq;
using Garletor.Common.Licensing.Provider.Core;
using SentinelRMSCore.Interface;

namespace Garletor.Common.Licensing.Provider.SafeNetRMS
{
    /// <summary>
    /// The product license as the Sentinel RMS client reports it: authorizing requests the checked-out
    /// edition (else the first available edition it grants) from the license server or the local
    /// license file, and the license is activated only while the client has granted it.
    /// </summary>
    internal class SafeNetRMSProductLicense : IProductLicense
    {
        private readonly SafeNetRMSProviderConfiguration _configuration;
        private int _handle;
        private bool _granted;

        public SafeNetRMSProductLicense(SafeNetRMSProviderConfiguration configuration)
        {
            _configuration = configuration;
            ModeDetail = configuration.UseLicenseServer ? LicenseModeDetails.LicenseServerNotRunning : LicenseModeDetails.None;
        }

        public LicenseStatus Status => _granted ? LicenseStatus.Activated : LicenseStatus.NotActivated;

        public LicenseModeDetails ModeDetail { get; }

        public bool Authorize()
        {
            if (_granted)
            {
                return true;
            }
            LSAPI.VLSsetContactServer(_configuration.UseLicenseServer ? _configuration.LicenseServer : null);
            IEnumerable<string> editions = string.IsNullOrEmpty(_configuration.CheckedOutEdition)
                ? _configuration.AvailableEditions.Select(e => e.Id)
                : new[] { _configuration.CheckedOutEdition };
            foreach (string edition in editions)
            {
                uint units = 1;
                if (LSAPI.LSRequest(null, null, edition, null, ref units, null, ref _handle) == 0)
                {
                    _granted = true;
                    break;
                }
            }
            return _granted;
        }

        /// <summary>
        /// Gives back the seat the client granted, if it granted one.
        /// </summary>
        public void CheckIn()
        {
            if (_granted)
            {
                LSAPI.LSRelease(_handle, 1, null);
                _granted = false;
            }
        }
    }
}
