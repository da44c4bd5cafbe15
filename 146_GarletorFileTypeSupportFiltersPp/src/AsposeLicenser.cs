using System.IO;
using Aspose.Slides;
using Garletor.FileTypeSupport.Framework.Core.Utilities.AsposeLicense;

namespace Garletor.FileTypeSupport.Filters.Ppt
{
	/// <summary>
	/// Sets the presentation component's licence once per process, as the tweakers that convert
	/// presentations need it.
	/// </summary>
	internal static class AsposeLicenser
	{
		private static License _asposeLicense;
		private static readonly object LicensingLockObject = new object();

		public static void LoadLicense()
		{
			lock (LicensingLockObject)
			{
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
