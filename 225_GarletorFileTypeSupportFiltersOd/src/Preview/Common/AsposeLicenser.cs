/*
 * Loads one encoded license stream into Aspose Words, Slides and Cells license objects under a
 * shared lock, so concurrent callers cannot load it at the same time. Once the Words and Slides
 * licenses are set, later calls return at once.
 */
using Garletor.FileTypeSupport.Framework.Core.Utilities.AsposeLicense;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Common
{
	internal static class AsposeLicenser
	{
		private static readonly object LicensingLockObject = new object();
		private static Aspose.Words.License _asposeWordsLicense;
		private static Aspose.Slides.License _asposeSlidesLicense;
		private static Aspose.Cells.License _asposeCellsLicense;
		public static void LoadLicense()
		{
			lock (LicensingLockObject)
			{
				if (_asposeWordsLicense != null && _asposeSlidesLicense != null)
				{
					return;
				}
				var licenseEncoder = new AsposeLicenseEncoder();
				using (var mem = licenseEncoder.GetEncodedLicense())
				{
					_asposeWordsLicense = new Aspose.Words.License();
					_asposeWordsLicense.SetLicense(mem);
					// Rewinds the stream because the previous SetLicense call has read it forward,
					// and the next product must read it from the start.
					mem.Seek(0, System.IO.SeekOrigin.Begin);
					_asposeSlidesLicense = new Aspose.Slides.License();
					_asposeSlidesLicense.SetLicense(mem);
					mem.Seek(0, System.IO.SeekOrigin.Begin);
					_asposeCellsLicense = new Aspose.Cells.License();
					_asposeCellsLicense.SetLicense(mem);
				}
			}
		}
	}
}
