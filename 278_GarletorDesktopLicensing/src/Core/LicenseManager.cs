using Garletor.Core.FileCheck;

namespace Garletor.DesktopLicensing.Core
{
    /// <summary>
    /// The licensing state of one product: its FileCheck product, the license it got (cached until
    /// cleared), the license server in use and the codes kept in the registry.
    /// </summary>
    public class LicenseManager
    {
        public LicenseManager(Product product, string registryPath)
        {
            CurrentProduct = product;
            RegistryAccess = new LicenseRegistryAccess(registryPath);
        }

        public Product CurrentProduct { get; }

        public LicenseRegistryAccess RegistryAccess { get; }

        public bool UseLicenseServer { get; set; }

        public string CurrentLicenseServer { get; set; }

        /// <summary>
        /// The license got last; null until one is got, and after it is cleared.
        /// </summary>
        public License CurrentLicense { get; private set; }

        public bool IsLicenseActivated { get; set; }

        /// <summary>
        /// The address of the user's account page, linked from the activation page.
        /// </summary>
        public string MyAccountLinkUrl { get; set; }

        public ILicensingHelpProvider HelpProvider { get; set; }

        /// <summary>
        /// The cached license, else the one FileCheck gives, from the license server when one is
        /// used; FileCheck's refusal comes as a FileCheckException.
        /// </summary>
        public License GetLicense()
        {
            if (CurrentLicense == null)
            {
                CurrentLicense = CurrentProduct.GetLicense(UseLicenseServer ? CurrentLicenseServer : null);
            }
            return CurrentLicense;
        }

        public void ClearCachedLicense()
        {
            CurrentLicense = null;
        }

        /// <summary>
        /// Forgets the license after a deactivation, so that the status shows none.
        /// </summary>
        public void ResetCurrentLicense()
        {
            ClearCachedLicense();
        }

        public void ShowContextHelp(LicensingHelpIDs helpId)
        {
            HelpProvider?.ShowHelp(helpId);
        }
    }
}
