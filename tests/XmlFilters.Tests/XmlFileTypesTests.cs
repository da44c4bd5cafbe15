/*
 * Round-trip tests for three XML file types that each come from their own plug-in. Each test
 * writes a small file into a FilterRoundTrip scratch folder and asserts which file type is offered
 * for it. It then extracts the file to a bilingual .sdlxliff file next to it and checks the
 * translatable sources. Finally it writes a native file back from that bilingual file, with every
 * target set to its upper-cased source, and compares the output text. The calls must run in this
 * order, because ToNative reads the .sdlxliff that ToBilingual wrote.
 */
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.Tests;
using Xunit;

namespace Garletor.FileTypeSupport.XmlFilters.Tests
{
    /// <summary>The XML 2 file types of their own plug-ins: AEM Sites, AuthorIt, XHTML.</summary>
    public class XmlFileTypesTests
    {
        [Fact]
        public void AnAemSitesFileIsOfferedToTheAemTypeAndComesBackWithItsPropertiesTranslatedAndItsHeaderLeftAlone()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("page.xml");
                // UTF8Encoding(false) writes no byte order mark, so the file starts directly with
                // the declaration, which here spells the encoding "UTF-8" in upper case.
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<translationObjectFile>\n" +
                    "<translationObjectProperties><property name=\"sourcePath\">/content/site/en/home</property></translationObjectProperties>\n" +
                    "<property name=\"jcr:title\" isTranslatable=\"true\">Welcome  home</property>\n" +
                    "<property name=\"id\" isTranslatable=\"false\">home-1</property>\n" +
                    "</translationObjectFile>", new UTF8Encoding(false));

                // The translationObjectFile root is what sends this file to the AEM type rather
                // than to the generic XML type.
                Assert.Equal("AEM Sites XML 1.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // Whitespace is kept as it is: the type always preserves it.
                Assert.Equal(new[] { "Welcome  home" }, XmlFilterTests.Texts(units));

                // The lambda is the translation: each target is its source upper-cased.
                // Assert.Single requires exactly one written file in the "de" folder.
                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de")));
                // The writer rewrites the declaration's encoding as "utf-8". The sourcePath header
                // and the property marked isTranslatable="false" stay in lower case, which shows
                // they were never extracted. The double space survives in the translated title.
                Assert.Equal("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<translationObjectFile>\n" +
                    "<translationObjectProperties><property name=\"sourcePath\">/content/site/en/home</property></translationObjectProperties>\n" +
                    "<property name=\"jcr:title\" isTranslatable=\"true\">WELCOME  HOME</property>\n" +
                    "<property name=\"id\" isTranslatable=\"false\">home-1</property>\n" +
                    "</translationObjectFile>", File.ReadAllText(written));
            }
        }

        [Fact]
        public void AnAuthorItFileIsOfferedToTheAuthorItTypeAndComesBackWithItsTextAndDescriptionsTranslatedAndItsMetadataLeftAlone()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("topics.xml");
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<AuthorIT version=\"6.0\"><Objects><Topic>" +
                    "<Object><GUID>0f3a</GUID><Description>Installing</Description><CreatedBy>admin</CreatedBy></Object>" +
                    "<Text><p>Run <b>setup</b> first.</p></Text></Topic></Objects></AuthorIT>", new UTF8Encoding(false));

                Assert.Equal("XML: Author-IT 1.2 v 2.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // Only Description and Text content become units, in document order. GUID and
                // CreatedBy do not, and the inline <b> stays inside its paragraph's unit.
                Assert.Equal(new[] { "Installing", "Run <b>setup</b> first." }, XmlFilterTests.Texts(units));

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de")));
                // "admin" and "0f3a" are unchanged, so the metadata elements passed through
                // untouched.
                Assert.Equal("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<AuthorIT version=\"6.0\"><Objects><Topic>" +
                    "<Object><GUID>0f3a</GUID><Description>INSTALLING</Description><CreatedBy>admin</CreatedBy></Object>" +
                    "<Text><p>RUN <b>SETUP</b> FIRST.</p></Text></Topic></Objects></AuthorIT>", File.ReadAllText(written));
            }
        }

        [Fact]
        public void AnXhtmlPageIsOfferedToTheXhtmlTypeAndComesBackWithItsTitleBodyAndTitleAttributesTranslatedAndItsScriptLeftAlone()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("index.xhtml");
                // The prolog and root element are shared by the input and the expected output,
                // because the writer must leave them exactly as read.
                const string head = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<html xmlns=\"http://www.w3.org/1999/xhtml\">";
                File.WriteAllText(file, head + "<head><title>Home</title><script>var a = 1;</script></head>" +
                    "<body><p title=\"Greeting\">Click <b>here</b>.</p></body></html>", new UTF8Encoding(false));

                Assert.Equal("XML: XHTML 1.1 v 2.0.0.0", roundTrip.OfferedFileType(file));

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // The title attribute of the paragraph becomes its own unit, placed before the
                // paragraph's text. The script content yields no unit at all.
                Assert.Equal(new[] { "Home", "Greeting", "Click <b>here</b>." }, XmlFilterTests.Texts(units));

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de")));
                // "var a = 1;" keeps its case, which shows the script element was not translated
                // while the attribute value was.
                Assert.Equal(head + "<head><title>HOME</title><script>var a = 1;</script></head>" +
                    "<body><p title=\"GREETING\">CLICK <b>HERE</b>.</p></body></html>", File.ReadAllText(written));
            }
        }
    }
}
