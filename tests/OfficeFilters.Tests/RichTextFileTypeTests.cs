using System;
using Garletor.FileTypeSupport.Filters.Tests;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.OfficeFilters.Tests
{
    /// <summary>
    /// A rich-text document through the file type manager over the plug-ins: the RTF file type
    /// (214, over the Word filter's builder) is offered for it, and its conversion stops at the
    /// component licence check of the RTF-to-Word step, as no licence ships.
    /// </summary>
    public class RichTextFileTypeTests
    {
        [Fact]
        public void ADocumentIsOfferedToTheRichTextFileTypeWhoseConversionNeedsTheComponentLicence()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("memo.rtf");
                System.IO.File.WriteAllText(file, "{\\rtf1\\ansi\\deff0 {\\fonttbl{\\f0 Arial;}}\r\n\\pard Dear customer\\par\r\n}");

                Assert.Equal("RTF v 2.0.0.0", roundTrip.OfferedFileType(file));
                Assert.Throws<InvalidOperationException>(() => roundTrip.ToBilingual(file, roundTrip.Path("memo.rtf.sdlxliff")));
            }
        }
    }
}
