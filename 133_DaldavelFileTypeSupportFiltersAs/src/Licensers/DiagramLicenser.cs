/*
 * Applies the Aspose.Diagram license once, reading the embedded license resource through
 * LicenseEncoder and passing the decoded stream to License.SetLicense.
 */
using System.IO;

using Aspose.Diagram;

using Daldavel.FileTypeSupport.Filters.AsposeCommon.License;

namespace Daldavel.FileTypeSupport.Filters.AsposeCommon.Licensers
{
    public static class DiagramLicenser
    {
        /// <summary>
        /// Synchronize write operations
        /// </summary>
        private static readonly object LicensingLockObject = new object();

        /// <summary>
        /// Main compute licensing object
        /// </summary>
        private static Aspose.Diagram.License _license;

        public static void LoadLicense()
        {
            lock (LicensingLockObject)
            {
                // The null test sits inside the lock, so only one thread builds the license, and
                // any later call ends here.
                if (_license != null) return;

                LicenseEncoder licenseEncoder = new LicenseEncoder();
                //Regular path
                using (Stream licenseStream = licenseEncoder.GetEncodedLicense())
                {
                    //Apply license to the package
                    _license = new Aspose.Diagram.License();
                    // SetLicense reads the stream inside the using block, which then disposes it.
                    _license.SetLicense(licenseStream);
                }
            }
        }
    }
}
