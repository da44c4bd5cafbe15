/*
 * Round-trips small XML documents through the manager's native XML-family file types. Each test
 * writes a source file into the FilterRoundTrip folder and checks which definition is offered for
 * it. It then converts the file to a bilingual file, compares the translatable texts, and writes a
 * native file back with a translation function that upper-cases each text. Texts and Content
 * flatten each paragraph unit to one string, keeping inline tag markup and dropping locked
 * content. Where a test calls PutFirst, it must do so before OfferedFileType so that the reordered
 * list decides the offer.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class NativeXmlFilterTests
    {
        /// <summary>
        /// The text of the units to translate: without what is locked, without the units of white space between elements.
        /// </summary>
        static string[] Texts(IEnumerable<IParagraphUnit> units) =>
            units.Where(unit => !unit.IsStructure).Select(unit => Content(unit.Source)).Where(text => text.Trim().Length > 0).ToArray();

        /// <summary>
        /// Walks the container recursively. Text is kept as it is, and a tag pair is rebuilt as
        /// start tag, inner content, end tag. Locked content becomes empty, and any other container
        /// is recursed into. For example, a pair around "bold" yields "&lt;b&gt;bold&lt;/b&gt;", so
        /// the expected strings show inline tags as markup.
        /// </summary>
        static string Content(IAbstractMarkupDataContainer container) =>
            string.Concat(container.Select(item => item is IText text ? text.Properties.Text
                : item is ITagPair pair ? pair.StartTagProperties.TagContent + Content(pair) + pair.EndTagProperties.TagContent
                : item is ILockedContent ? ""
                : item is IAbstractMarkupDataContainer inner ? Content(inner) : ""));

        /// <summary>
        /// The native XML types come after the XML 2 filter's newer versions of them; a user puts one first to use it.
        /// </summary>
        static void PutFirst(FilterRoundTrip roundTrip, string fileTypeId)
        {
            // Single throws when no definition or more than one has this id, so a mistyped id
            // fails the test at this point.
            var definition = roundTrip.Manager.FileTypeDefinitions.Single(d => d.FileTypeInformation.FileTypeDefinitionId.Id == fileTypeId);
            // Removing before inserting at index 0 leaves the definition in the list exactly once,
            // at the front.
            roundTrip.Manager.RemoveFileTypeDefinition(definition);
            roundTrip.Manager.InsertFileTypeDefinition(0, definition);
        }

        [Fact]
        public void APlainXmlFileComesBackThroughTheNativeAnyXmlTypeFromTheOriginalItsParserKeptAsADependencyFile()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                PutFirst(roundTrip, "XML: Any v 1.2.0.0");
                var file = roundTrip.Path("doc.xml");
                // UTF8Encoding(false) writes no byte order mark, so the file starts with the
                // declaration, just as the whole-file comparison below expects.
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<doc><title>Hello world</title><p>Text with <b>bold</b> words.</p></doc>", new UTF8Encoding(false));

                Assert.Equal("XML: Any v 1.2.0.0", roundTrip.OfferedFileType(file));
                // Texts drops the white-space-only units between elements, and the b element stays
                // inline in the paragraph's text rather than splitting it.
                Assert.Equal(new[] { "Hello world", "Text with <b>bold</b> words." }, Texts(roundTrip.ToBilingual(file, file + ".sdlxliff")));

                // The writer must produce exactly one file under the fr folder; Assert.Single
                // returns its path.
                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("fr")));
                // Whole-file equality: the declaration, line break and all element markup come
                // back unchanged, and only the text content is upper-cased.
                Assert.Equal("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<doc><title>HELLO WORLD</title><p>TEXT WITH <b>BOLD</b> WORDS.</p></doc>", File.ReadAllText(written));
            }
        }

        [Fact]
        public void TheNativeAnyXmlTypeFindsNoSniffInfoForAFileThatIsNotThere()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var definition = roundTrip.Manager.FileTypeDefinitions.Single(d => d.FileTypeInformation.FileTypeDefinitionId.Id == "XML: Any v 1.2.0.0");
                // The sniffer gets a path that does not exist and null for its three middle
                // arguments; it must return null instead of throwing.
                Assert.Null(definition.SniffFile(roundTrip.Path("absent.xml"), null, null, null, roundTrip.Manager.SettingsBundle));
            }
        }

        [Fact]
        public void AnItsDocumentIsOfferedToTheItsTypeAndKeepsWhatItsRulesAndMarkupSayIsNotTranslated()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("manual.xml");
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<manual xmlns:its=\"http://www.w3.org/2005/11/its\">" +
                    "<its:rules version=\"1.0\"><its:translateRule selector=\"//code\" translate=\"no\"/></its:rules>" +
                    "<para>Open the door.</para><code>door.open()</code><para its:translate=\"no\">ACME-42</para></manual>", new UTF8Encoding(false));

                // No PutFirst here: the document with ITS rules is offered to the ITS type in the
                // manager's default order.
                Assert.Equal("XML: ITS 1.0 v 1.2.0.0", roundTrip.OfferedFileType(file));
                // Two routes exclude text: the global translateRule with selector //code, and the
                // local its:translate="no" on the second para. Only "Open the door." is left.
                Assert.Equal(new[] { "Open the door." }, Texts(roundTrip.ToBilingual(file, file + ".sdlxliff")));

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("fr")));
                // The excluded code element and para come back unchanged next to the translated
                // para; Contains is used because only this fragment is checked.
                Assert.Contains("<para>OPEN THE DOOR.</para><code>door.open()</code><para its:translate=\"no\">ACME-42</para>", File.ReadAllText(written));
            }
        }

        [Fact]
        public void AResxFileComesBackThroughTheNativeResxTypeWithOnlyItsStringValuesTranslated()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                PutFirst(roundTrip, "XML: RESX v 1.2.0.0");
                var file = roundTrip.Path("Strings.resx");
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<root>" +
                    "<resheader name=\"resmimetype\"><value>text/microsoft-resx</value></resheader>" +
                    "<data name=\"Greeting\" xml:space=\"preserve\"><value>Hello there</value></data>" +
                    "<data name=\"Logo\" type=\"System.Byte[], mscorlib\"><value>AAEC</value></data></root>", new UTF8Encoding(false));

                Assert.Equal("XML: RESX v 1.2.0.0", roundTrip.OfferedFileType(file));
                // Only the data value without a type attribute is extracted. The resheader value
                // and the byte-array value are not offered for translation.
                Assert.Equal(new[] { "Hello there" }, Texts(roundTrip.ToBilingual(file, file + ".sdlxliff")));

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("fr")));
                // The Logo value stays as it was, right after the translated Greeting value.
                Assert.Contains("<value>HELLO THERE</value></data><data name=\"Logo\" type=\"System.Byte[], mscorlib\"><value>AAEC</value>", File.ReadAllText(written));
            }
        }

        [Fact]
        public void ADocBookArticleComesBackThroughTheNativeDocBookType()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                PutFirst(roundTrip, "DocBook 4.5 v 1.2.0.0");
                var file = roundTrip.Path("guide.xml");
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<article><title>Guide</title><para>Use <emphasis>care</emphasis>.</para></article>", new UTF8Encoding(false));

                Assert.Equal("DocBook 4.5 v 1.2.0.0", roundTrip.OfferedFileType(file));
                // The title and the para become separate units, and emphasis stays as an inline
                // tag inside the para text.
                Assert.Equal(new[] { "Guide", "Use <emphasis>care</emphasis>." }, Texts(roundTrip.ToBilingual(file, file + ".sdlxliff")));

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("fr")));
                // Contains is used because only the root element's content is checked, not the
                // declaration.
                Assert.Contains("<article><title>GUIDE</title><para>USE <emphasis>CARE</emphasis>.</para></article>", File.ReadAllText(written));
            }
        }
    }
}
