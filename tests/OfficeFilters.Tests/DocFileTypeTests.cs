using Garletor.FileTypeSupport.Filters.Tests;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.OfficeFilters.Tests
{
    /// <summary>
    /// A Word 97-2003 document through the file type manager over the plug-ins: the Doc file type
    /// (082, over the Word filter's builder) sniffs it by converting it first, which needs the
    /// component licence; as none ships, the manager reports the Doc type's failure and offers none.
    /// </summary>
    public class DocFileTypeTests
    {
        [Fact]
        public void ADocumentIsNotOfferedAsTheDocFileTypeStopsAtTheComponentLicence()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("old.doc");
                System.IO.File.WriteAllBytes(file, new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 });

                Assert.Null(roundTrip.OfferedFileType(file));
                Assert.StartsWith("DOC v 2.0.0.0: ", Assert.Single(roundTrip.Messages));
            }
        }
    }
}
