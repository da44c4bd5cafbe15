/*
 * Applies the Aspose.Pdf license at most once per process; every later call returns early.
 */
using System.Resources;
using Garletor.FileTypeSupport.Framework.Core.Utilities.AsposeLicense;
using Garletor.FileTypeSupport.Native.PDF;

namespace Garletor.FileTypeSupport.Native.PDF
{
    internal static class AsposeLicenser
	{
		private static readonly object LicensingLockObject = new object();
        private static Aspose.Pdf.License _asposeLicense = null;

        public static void LoadLicense()
        {
            lock (LicensingLockObject)
            {
                // The check sits inside the lock so that two threads calling at the same time
                // cannot both create and apply a license.
                if (_asposeLicense != null) return;

                var encoder = new AsposeLicenseEncoder();
                // The encoded license is disposed as soon as SetLicense has read it.
                using (var lic = encoder.GetEncodedLicense())
                {
                    _asposeLicense = new Aspose.Pdf.License();
                    _asposeLicense.SetLicense(lic);
                }
            }
        }
	}
}
