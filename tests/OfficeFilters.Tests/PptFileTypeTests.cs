using System;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Tests;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.OfficeFilters.Tests
{
    /// <summary>
    /// A PowerPoint 97-2003 presentation through the file type manager over the plug-ins: the PPT file type (146,
    /// over the PowerPoint filter's builder) is offered for it, and its conversion stops at the component licence
    /// check of the step that converts it to PowerPoint Open XML, as no licence ships.
    /// </summary>
    public class PptFileTypeTests
    {
        [Fact]
        public void APresentationIsOfferedToThePptFileTypeWhoseConversionNeedsTheComponentLicence()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("slides.ppt");
                var compoundFileHeader = new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
                System.IO.File.WriteAllBytes(file, compoundFileHeader.Concat(new byte[504]).Concat(Encoding.Unicode.GetBytes("PowerPoint Document")).ToArray());

                Assert.Equal("PPT v 2.0.0.0", roundTrip.OfferedFileType(file));
                var stop = Assert.Throws<InvalidOperationException>(() => roundTrip.ToBilingual(file, roundTrip.Path("slides.ppt.sdlxliff")));
                Assert.Contains("Filters.Ppt.AsposeLicenser.LoadLicense", stop.StackTrace);
            }
        }
    }
}
