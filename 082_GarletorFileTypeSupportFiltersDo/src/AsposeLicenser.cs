/*
 * Applies the Aspose.Words license once, lazily; the lock and null check let concurrent first
 * callers from the sniffer and tweakers share one License.
 */
using System.IO;
using Aspose.Words;
using Garletor.FileTypeSupport.Framework.Core.Utilities.AsposeLicense;

namespace Garletor.FileTypeSupport.Filters.Doc
{
	internal static class AsposeLicenser
	{
		private static License _asposeLicense;
		private static readonly object LicensingLockObject = new object();

		public static void LoadLicense()
		{
			lock (LicensingLockObject)
			{
				// Later calls return here without opening the license stream again.
				if (_asposeLicense != null)
				{
					return;
				}
				using (Stream licenseStream = new AsposeLicenseEncoder().GetEncodedLicense())
				{
					_asposeLicense = new License();
					_asposeLicense.SetLicense(licenseStream);
				}
			}
		}
	}
}
