using System;
using Garletor.FileTypeSupport.Filters.Tests;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.OfficeFilters.Tests
{
    /// <summary>
    /// A PDF document through the file type manager over the plug-ins: the PDF file type (119, over the Word
    /// filter's builder) is offered for it, and its conversion stops at the component licence check of the
    /// PDF-to-Word step, as no licence ships.
    /// </summary>
    public class PdfFileTypeTests
    {
        [Fact]
        public void ADocumentIsOfferedToThePdfFileTypeWhoseConversionNeedsTheComponentLicence()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("leaflet.pdf");
                System.IO.File.WriteAllText(file, "%PDF-1.4\n1 0 obj << /Type /Catalog >> endobj\ntrailer << /Root 1 0 R >>\n%%EOF\n");

                Assert.Equal("PDF v 3.0.0.0", roundTrip.OfferedFileType(file));
                var stop = Assert.Throws<InvalidOperationException>(() => roundTrip.ToBilingual(file, roundTrip.Path("leaflet.pdf.sdlxliff")));
                Assert.Contains("Native.PDF.AsposeLicenser.LoadLicense", stop.StackTrace);
            }
        }
    }
}
