/*
 * Runs INX documents through the shared FilterRoundTrip helper. The first test takes a document
 * whose spread holds a text frame pointing at one story of three text ranges, and checks
 * detection, extraction and write-back with every text upper-cased. The second builds a file whose
 * CDATA section ends across a boundary of the parser's read buffer, and checks that the story
 * after it is still extracted.
 */
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class InxFilterTests
    {
        [Fact]
        public void AnInxDocumentIsOfferedToTheFilterAndComesBackWithItsStoryTranslated()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                // A spread whose text frame shows one story of two paragraphs, the second with a bold run.
                var file = roundTrip.Path("brochure.inx");
                // The frame's strp value points at the story's Self id. The U+2029 character
                // inside the first range ends a paragraph, so the three ranges yield two
                // paragraphs.
                File.WriteAllText(file,
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\n" +
                    "<?aid style=\"33\" type=\"document\" DOMVersion=\"6.0\" readerVersion=\"5.0\" featureSet=\"257\"?>\n" +
                    "<docu Self=\"rc_d\">" +
                    "<csty Self=\"rc_u1\" pnam=\"k_[No character style]\"/>" +
                    "<psty Self=\"rc_u2\" pnam=\"k_[No paragraph style]\"/>" +
                    "<sprd Self=\"rc_u10\" PagC=\"l_1\"><txtf Self=\"rc_u11\" strp=\"o_u20\" ptxf=\"n\"/></sprd>" +
                    "<cflo Self=\"rc_u20\" ATOC=\"o_n\">" +
                    "<txsr prst=\"o_u2\" crst=\"o_u1\"><pcnt>c_Hello world.\u2029Welcome to </pcnt></txsr>" +
                    "<txsr prst=\"o_u2\" crst=\"o_u1\" ptfs=\"c_Bold\"><pcnt>c_our shop</pcnt></txsr>" +
                    "<txsr prst=\"o_u2\" crst=\"o_u1\"><pcnt>c_!</pcnt></txsr>" +
                    "</cflo></docu>\n", new UTF8Encoding(false));

                Assert.Equal("Inx 1.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, roundTrip.Path("brochure.inx.sdlxliff"));
                // The range carrying ptfs="c_Bold" becomes a tag pair shown as cf, and the ranges
                // around it join it in one paragraph.
                Assert.Equal(new[] { "Hello world.", "Welcome to <cf>our shop</>!" },
                    units.Where(u => !u.IsStructure).Select(u => FilterRoundTrip.Content(u.Source)));

                var written = Assert.Single(roundTrip.ToNative(roundTrip.Path("brochure.inx.sdlxliff"), text => text.ToUpperInvariant(), roundTrip.Path("de")));
                var inx = File.ReadAllText(written);
                // The paragraph separator is kept after the translated text, and the value
                // prefixes stay as written.
                Assert.Contains("c_HELLO WORLD.\u2029", inx);
                Assert.Contains("ptfs=\"c_Bold\"><pcnt>c_OUR SHOP</pcnt>", inx);
                // Style definitions pass through untouched.
                Assert.Contains("<csty Self=\"rc_u1\" pnam=\"k_[No character style]\"/>", inx);
            }
        }

        [Fact]
        public void ACDataSectionWhoseEndFallsAcrossTwoReadChunksIsReadWhole()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                // The parser reads the file 4096 characters at a time; this section's "]]>" starts on the first chunk's
                // last character, and a long story follows, so the file has two more chunks with no "]]>" in them.
                var head = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\n" +
                    "<?aid style=\"33\" type=\"document\" DOMVersion=\"6.0\" readerVersion=\"5.0\" featureSet=\"257\"?>\n" +
                    "<docu Self=\"rc_d\">" +
                    "<csty Self=\"rc_u1\" pnam=\"k_[No character style]\"/>" +
                    "<psty Self=\"rc_u2\" pnam=\"k_[No paragraph style]\"/>" +
                    "<Cnfg><![CDATA[a > b ";
                var file = roundTrip.Path("notes.inx");
                // The head plus 4095 minus its length of x characters comes to exactly 4095
                // characters, so the first "]" of "]]>" is character 4096.
                File.WriteAllText(file,
                    head + new string('x', 4095 - head.Length) + "]]></Cnfg>" +
                    "<sprd Self=\"rc_u10\" PagC=\"l_1\"><txtf Self=\"rc_u11\" strp=\"o_u20\" ptxf=\"n\"/></sprd>" +
                    "<cflo Self=\"rc_u20\" ATOC=\"o_n\">" +
                    "<txsr prst=\"o_u2\" crst=\"o_u1\"><pcnt>c_" + string.Concat(Enumerable.Repeat("All is well. ", 700)) + "</pcnt></txsr>" +
                    "</cflo></docu>\n", new UTF8Encoding(false));

                var units = roundTrip.ToBilingual(file, roundTrip.Path("notes.inx.sdlxliff"));
                // Exactly one non-structure unit must exist, and its text must begin with the
                // repeated sentence, so the story after the section was read from its start.
                Assert.StartsWith("All is well. All is well.", FilterRoundTrip.Content(Assert.Single(units, u => !u.IsStructure).Source));
            }
        }
    }
}
