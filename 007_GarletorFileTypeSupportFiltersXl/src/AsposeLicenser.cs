using System.IO;
using Aspose.Cells;
using Garletor.FileTypeSupport.Framework.Core.Utilities.AsposeLicense;

namespace Garletor.FileTypeSupport.Filters.Xls
{
    /// <summary>
    /// Loads the component licence at most once per process, so every tweaker constructor can call
    /// it cheaply before touching workbooks.
    /// </summary>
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

                using (Stream stream = new AsposeLicenseEncoder().GetEncodedLicense())
                {
                    _asposeLicense = new License();
                    _asposeLicense.SetLicense(stream);
                }
            }
        }
    }
}
