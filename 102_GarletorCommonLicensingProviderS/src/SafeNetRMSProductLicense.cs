using Garletor.Common.Licensing.Provider.Core;

namespace Garletor.Common.Licensing.Provider.SafeNetRMS
{
    /// <summary>
    /// The product license as the Sentinel RMS client reports it. The client reaches no license
    /// server and has no license to give, so the license is not activated and never authorizes.
    /// </summary>
    internal class SafeNetRMSProductLicense : IProductLicense
    {
        public SafeNetRMSProductLicense(bool usesLicenseServer)
        {
            ModeDetail = usesLicenseServer ? LicenseModeDetails.LicenseServerNotRunning : LicenseModeDetails.None;
        }

        public LicenseStatus Status => LicenseStatus.NotActivated;

        public LicenseModeDetails ModeDetail { get; }

        public bool Authorize()
        {
            return false;
        }

        /// <summary>
        /// No seat was taken, so none is given back.
        /// </summary>
        public void CheckIn()
        {
        }
    }
}
