/*
 * Builds an OpenDocument text package by hand from a mimetype entry, a manifest, meta, styles,
 * content and an embedded chart object. The test checks that the ODT file type offers text from
 * every one of those parts in the expected order. It then checks that writing back changes only
 * the translatable text of each part. The parts are constants, so each expected output is the
 * source part passed through targeted Replace calls. The Text helper decides how inline items look
 * in the expected strings.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class OdtDocumentPartsTests
    {
        /// <summary>
        /// One shared set of namespace declarations, spliced into every root element, so each part
        /// parses on its own.
        /// </summary>
        const string Namespaces = "xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:style=\"urn:oasis:names:tc:opendocument:xmlns:style:1.0\" " +
            "xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" xmlns:draw=\"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0\" " +
            "xmlns:xlink=\"http://www.w3.org/1999/xlink\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\" xmlns:form=\"urn:oasis:names:tc:opendocument:xmlns:form:1.0\" " +
            "xmlns:chart=\"urn:oasis:names:tc:opendocument:xmlns:chart:1.0\" xmlns:meta=\"urn:oasis:names:tc:opendocument:xmlns:meta:1.0\"";

        const string Meta = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<office:document-meta " + Namespaces + "><office:meta><meta:generator>Gen</meta:generator>" +
            "<dc:title>Report title</dc:title></office:meta></office:document-meta>";

        /// <summary>
        /// Besides "Standard", the styles hold a master page "Unused" with its own header and an
        /// empty "Endnote" page. Neither of them yields a unit.
        /// </summary>
        const string Styles = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<office:document-styles " + Namespaces + "><office:styles/><office:master-styles>" +
            "<style:master-page style:name=\"Standard\"><style:header><text:p>Page header</text:p></style:header><style:footer><text:p>Page footer</text:p></style:footer></style:master-page>" +
            "<style:master-page style:name=\"Unused\"><style:header><text:p>Unused header</text:p></style:header></style:master-page><style:master-page style:name=\"Endnote\"/></office:master-styles></office:document-styles>";

        /// <summary>
        /// The body mixes a form button, a table of contents with a template title and a generated
        /// entry, a heading, and a paragraph with an annotation. It also holds a paragraph with
        /// alphabetical-index marks and a paragraph holding a frame that points to the embedded
        /// object.
        /// </summary>
        const string Content = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<office:document-content " + Namespaces + "><office:body><office:text>" +
            "<office:forms><form:form form:name=\"Form\"><form:button form:name=\"Button\" form:label=\"Send\" form:id=\"control1\"/></form:form></office:forms>" +
            "<text:table-of-content text:name=\"Toc\"><text:table-of-content-source><text:index-title-template>Contents</text:index-title-template></text:table-of-content-source>" +
            "<text:index-body><text:index-title text:name=\"Toc_Head\"><text:p>Contents</text:p></text:index-title><text:p>Introduction<text:tab/>1</text:p></text:index-body></text:table-of-content>" +
            "<text:h text:outline-level=\"1\">Introduction</text:h>" +
            "<text:p>Text with a comment<office:annotation><dc:creator>Ann</dc:creator><dc:date>2024-01-01T00:00:00</dc:date><text:p>Check this</text:p></office:annotation> here.</text:p>" +
            "<text:p>See <text:alphabetical-index-mark-start text:id=\"M1\"/>apples<text:alphabetical-index-mark-end text:id=\"M1\"/> now.</text:p>" +
            "<text:p>Chart below<draw:frame draw:name=\"Object1\"><draw:object xlink:href=\"./Object 1\" xlink:type=\"simple\"/></draw:frame></text:p>" +
            "</office:text></office:body></office:document-content>";

        const string Chart = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<office:document-content " + Namespaces + "><office:body><office:chart><chart:chart>" +
            "<chart:title><text:p>Sales</text:p></chart:title></chart:chart></office:chart></office:body></office:document-content>";

        /// <summary>
        /// Placeholders show as {DisplayText}. Tag pairs are containers, so only their inner text
        /// shows, without their markup. For example, the index marks vanish from "See apples now."
        /// and the object frame shows as "Chart below{object}".
        /// </summary>
        static string Text(IAbstractMarkupDataContainer container) =>
            string.Concat(container.Select(item => item is IText text ? text.Properties.Text
                : item is IPlaceholderTag placeholder ? "{" + placeholder.Properties.DisplayText + "}"
                : item is IAbstractMarkupDataContainer inner ? Text(inner) : ""));

        [Fact]
        public void AnOdtsPropertiesHeadersFootersFormsIndexCommentsAndObjectsAreTranslatedInTheirParts()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("parts.odt");
                // Entries are written in array order, so mimetype is the first entry in the
                // archive.
                var parts = new[]
                {
                    ("mimetype", "application/vnd.oasis.opendocument.text"),
                    ("META-INF/manifest.xml", "<manifest:manifest xmlns:manifest=\"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0\">" +
                        "<manifest:file-entry manifest:full-path=\"/\" manifest:media-type=\"application/vnd.oasis.opendocument.text\"/>" +
                        "<manifest:file-entry manifest:full-path=\"Object 1/\" manifest:media-type=\"application/vnd.oasis.opendocument.chart\"/></manifest:manifest>"),
                    ("meta.xml", Meta), ("styles.xml", Styles), ("content.xml", Content), ("Object 1/content.xml", Chart)
                };
                using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
                {
                    foreach (var (name, text) in parts)
                    {
                        // Disposing the writer closes the entry stream before the next entry is
                        // created. Only one entry stream of a ZipArchive in create mode can be
                        // open at a time.
                        using (var writer = new StreamWriter(zip.CreateEntry(name).Open()))
                        {
                            writer.Write(text);
                        }
                    }
                }

                // The package is offered to the ODT type by its content, with no reordering of
                // definitions.
                Assert.Equal("Odt 1.0.0.0", roundTrip.OfferedFileType(file));
                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");
                // The unused master pages, the comment's author and date and the index's generated entry stay in the structure.
                Assert.Equal(new[] { "Report title", "Page header", "Page footer", "Send", "Contents", "Introduction", "Text with a comment", "Check this", " here.",
                        "See apples now.", "Chart below{object}", "Sales" },
                    units.Where(unit => !unit.IsStructure).Select(unit => Text(unit.Source)));

                // One output package is expected under the de folder.
                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de")));
                using (var zip = ZipFile.OpenRead(written))
                {
                    // Reads a named entry of the written package as a whole string, decoded as
                    // UTF-8 by default.
                    string Read(string name) => new StreamReader(zip.GetEntry(name).Open()).ReadToEnd();
                    // In meta.xml only the document title changes; the generator element is left
                    // as it was.
                    Assert.Equal(Meta.Replace("Report title", "REPORT TITLE"), Read("meta.xml"));
                    Assert.Equal(Styles.Replace("Page header", "PAGE HEADER").Replace("Page footer", "PAGE FOOTER"), Read("styles.xml"));
                    // The Replace targets are chosen to hit only translated spots. The quoted
                    // "\"Send\"" matches the button label attribute. "<text:p>Contents" matches
                    // the index-title paragraph but not the index-title-template.
                    // ">Introduction</text:h>" matches the heading but not the generated entry
                    // "Introduction<text:tab/>1".
                    Assert.Equal(Content.Replace("\"Send\"", "\"SEND\"").Replace("<text:p>Contents", "<text:p>CONTENTS").Replace(">Introduction</text:h>", ">INTRODUCTION</text:h>")
                        .Replace("Text with a comment", "TEXT WITH A COMMENT").Replace("Check this", "CHECK THIS").Replace(" here.", " HERE.")
                        .Replace("See ", "SEE ").Replace(">apples<", ">APPLES<").Replace(" now.", " NOW.").Replace("Chart below", "CHART BELOW"), Read("content.xml"));
                    // The chart title inside the embedded object's own content.xml is translated
                    // in place.
                    Assert.Equal(Chart.Replace("Sales", "SALES"), Read("Object 1/content.xml"));
                }
            }
        }
    }
}
