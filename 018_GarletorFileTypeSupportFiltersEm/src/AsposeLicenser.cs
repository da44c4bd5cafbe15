/*
 * Applies the Aspose.Email license from a stream supplied by an encoder, keeping the license in a
 * static field so that later LoadLicense calls return without reloading.
 */
namespace Garletor.FileTypeSupport.Filters.Email
{
    internal static class AsposeLicenser
    {
        private static readonly object LicensingLockObject = new object();
        private static Aspose.Email.License _asposeLicense;

        /// <summary>
        /// Apply a license to the Aspose.Email Library
        /// </summary>
        public static void LoadLicense()
        {
            lock (LicensingLockObject)
            {
                // Checking inside the lock means concurrent first callers wait rather than each
                // applying the license.
                if (_asposeLicense != null)
                {
                    return;
                }

                var licenseEncoder = new Framework.Core.Utilities.AsposeLicense.AsposeLicenseEncoder();
                // The stream is disposed once SetLicense has read it.
                using (var licenseStream = licenseEncoder.GetEncodedLicense())
                {
                    _asposeLicense = new Aspose.Email.License();
                    _asposeLicense.SetLicense(licenseStream);
                }
            }
        }
    }
}
