/*
 * Loads the Aspose.Words license once, and both tweakers call LoadLicense from their constructors.
 * The lock and the null check make repeated or concurrent calls return without loading it again.
 */
using System.IO;
using Aspose.Words;
using Garletor.FileTypeSupport.Framework.Core.Utilities.AsposeLicense;

namespace Garletor.FileTypeSupport.Native.RTF
{
    internal static class AsposeLicenser
    {
        private static readonly object LicensingLockObject = new object();
        private static License _asposeLicense;

        public static void LoadLicense()
        {
            lock (LicensingLockObject)
            {
                if (_asposeLicense != null)
                {
                    return;
                }

                var encoder = new AsposeLicenseEncoder();
                using (Stream stream = encoder.GetEncodedLicense())
                {
                    _asposeLicense = new License();
                    _asposeLicense.SetLicense(stream);
                }
            }
        }
    }
}
