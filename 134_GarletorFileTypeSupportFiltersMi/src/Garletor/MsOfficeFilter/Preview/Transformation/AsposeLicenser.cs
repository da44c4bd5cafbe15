/*
 * Applies the Aspose.Words license at most once per process. LoadLicense takes a shared lock and
 * returns early if a License object already exists. Otherwise it loads the encoded license and
 * passes it to SetLicense.
 */
using Aspose.Words;
using Garletor.FileTypeSupport.Filters.Common.AsposeLicense;

namespace Garletor.MsOfficeFilter.Preview.Transformation
{
    internal static class AsposeLicenser
    {
        /// <summary>
        /// Non-null once a license object has been created, and acts as the flag that makes later
        /// LoadLicense calls return early.
        /// </summary>
        private static Aspose.Words.License _asposeLicense;
        private static readonly object LicensingLockObject = new object();

        public static void LoadLicense()
        {
            // Concurrent first calls wait here, so only one of them creates and sets the license.
            lock (LicensingLockObject)
            {
                if (_asposeLicense != null)
                {
                    return;
                }
                var asposeLicenseEncoder = new AsposeLicenseEncoder();
                // The encoded license is disposed when the using block ends, after SetLicense has
                // read it.
                using (var encodedAsposeLicense = asposeLicenseEncoder.GetEncodedLicense())
                {
                    _asposeLicense = new Aspose.Words.License();
                    _asposeLicense.SetLicense(encodedAsposeLicense);
                }
            }
        }
    }
}
