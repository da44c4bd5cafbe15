using Garletor.FileTypeSupport.Framework.Core.Utilities.AsposeLicense;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    /// <summary>
    /// Loads the Aspose Words, Slides and Cells licences.
    /// </summary>
    internal static class AsposeLicenser
    {
        /// <summary>
        /// Lock object used during license loading.
        /// </summary>
        private static readonly object LicensingLockObject = new object();

        /// <summary>
        /// Aspose Words license.
        /// </summary>
        private static Aspose.Words.License _asposeWordsLicense;

        /// <summary>
        /// Aspose Slides license.
        /// </summary>
        private static Aspose.Slides.License _asposeSlidesLicense;

        /// <summary>
        /// Aspose Cells license.
        /// </summary>
        private static Aspose.Cells.License _asposeCellsLicense;

        /// <summary>
        /// Loads the licenses.
        /// </summary>
        public static void LoadLicense()
        {
            // The lock makes concurrent callers wait, so the licences are never set twice at once
            // or seen half-loaded.
            lock (LicensingLockObject)
            {
                // Licences are loaded once per process; later calls return here without reading
                // the stream again.
                if (_asposeWordsLicense != null &&
                    _asposeSlidesLicense != null &&
                    _asposeCellsLicense != null)
                {
                    return;
                }

                var licenseEncoder = new AsposeLicenseEncoder();

                using (var licenseStream = licenseEncoder.GetEncodedLicense())
                {
                    _asposeWordsLicense = new global::Aspose.Words.License();
                    _asposeWordsLicense.SetLicense(licenseStream);

                    // SetLicense reads the stream to its end, so it is rewound before each further
                    // library reads the same licence data.
                    licenseStream.Seek(0, System.IO.SeekOrigin.Begin);

                    _asposeSlidesLicense = new global::Aspose.Slides.License();
                    _asposeSlidesLicense.SetLicense(licenseStream);

                    licenseStream.Seek(0, System.IO.SeekOrigin.Begin);

                    _asposeCellsLicense = new global::Aspose.Cells.License();
                    _asposeCellsLicense.SetLicense(licenseStream);
                }
            }
        }
    }
}
