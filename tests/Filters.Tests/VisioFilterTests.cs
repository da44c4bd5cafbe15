/*
 * Builds a minimal drawing package by hand and exercises its file type. Its sniffer fails the
 * licence check, so the first test builds the converter from the definition's own extractor. The
 * converter feeds a Units collector that records every paragraph unit. That test checks the
 * extracted texts, then writes the package back with upper-cased text and inspects the rewritten
 * parts as XML. The second test turns comment extraction off, points the comment at an author that
 * is not listed, and checks that the comment is kept on a unit's properties rather than offered as
 * text.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Visio;
using Garletor.FileTypeSupport.Filters.Visio.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class VisioFilterTests
    {
        /// <summary>
        /// Namespace of the drawing parts; page1.xml, pages.xml and comments.xml elements are
        /// looked up in it.
        /// </summary>
        private const string Visio = "http://schemas.microsoft.com/office/visio/2012/main";
        private const string Relationships = "http://schemas.openxmlformats.org/package/2006/relationships";
        /// <summary>
        /// Declaration of the r prefix, spliced into the roots whose Rel elements use r:id.
        /// </summary>
        private const string Rel = "xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"";

        /// <summary>
        /// Markers show as [MarkerType] and placeholders as {DisplayText}. In the shape text, the
        /// character-row markers appear as [0] and [1] and the number field as {3}.
        /// </summary>
        static string Content(IAbstractMarkupDataContainer container) =>
            string.Concat(container.Select(item => item is IText text ? text.Properties.Text
                : item is IOtherMarker marker ? "[" + marker.MarkerType + "]"
                : item is IPlaceholderTag placeholder ? "{" + placeholder.Properties.DisplayText + "}"
                : item is IAbstractMarkupDataContainer inner ? Content(inner) : ""));

        /// <summary>A drawing of one page ("Overview", with a comment) whose shape has a screen tip and two paragraphs of text: the
        /// first with a word in another row of character properties and a number field.</summary>
        static void WriteDrawing(string file, string commentAuthorId = "0")
        {
            // The package parts in write order. By default the comment's AuthorID matches the
            // single author entry ID "0"; callers pass another id to break that link.
            var parts = new[]
            {
                ("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                    "<Override PartName=\"/visio/document.xml\" ContentType=\"application/vnd.ms-visio.drawing.main+xml\"/><Override PartName=\"/visio/comments.xml\" ContentType=\"application/vnd.ms-visio.comments+xml\"/></Types>"),
                ("_rels/.rels", $"<Relationships xmlns=\"{Relationships}\"><Relationship Id=\"rId1\" Type=\"http://schemas.microsoft.com/visio/2010/relationships/document\" Target=\"visio/document.xml\"/></Relationships>"),
                ("visio/document.xml", $"<VisioDocument xmlns=\"{Visio}\" {Rel}><DocumentSettings DocLangID=\"1033\"/><FaceNames><FaceName NameU=\"Calibri\"/></FaceNames></VisioDocument>"),
                ("visio/_rels/document.xml.rels", $"<Relationships xmlns=\"{Relationships}\"><Relationship Id=\"rId1\" Type=\"http://schemas.microsoft.com/visio/2010/relationships/pages\" Target=\"pages/pages.xml\"/></Relationships>"),
                ("visio/pages/pages.xml", $"<Pages xmlns=\"{Visio}\" {Rel}><Page ID=\"0\" NameU=\"Page-1\" Name=\"Overview\"><PageSheet/><Rel r:id=\"rId1\"/></Page></Pages>"),
                ("visio/pages/_rels/pages.xml.rels", $"<Relationships xmlns=\"{Relationships}\"><Relationship Id=\"rId1\" Type=\"http://schemas.microsoft.com/visio/2010/relationships/page\" Target=\"page1.xml\"/></Relationships>"),
                ("visio/pages/page1.xml", $"<PageContents xmlns=\"{Visio}\"><Shapes><Shape ID=\"1\" NameU=\"Box\"><Cell N=\"Comment\" V=\"Open the box\"/>" +
                    "<Section N=\"Character\"><Row IX=\"0\"><Cell N=\"Font\" V=\"Calibri\"/><Cell N=\"LangID\" V=\"1033\"/></Row><Row IX=\"1\"><Cell N=\"LangID\" V=\"1033\"/></Row></Section>" +
                    "<Section N=\"Field\"><Row IX=\"0\"><Cell N=\"Value\" V=\"3\" U=\"NUM\" F=\"Prop.Count\"/><Cell N=\"Type\" V=\"2\"/><Cell N=\"Format\" V=\"0\"/></Row></Section>" +
                    "<Text><cp IX=\"0\"/>Hello <cp IX=\"1\"/>world<cp IX=\"0\"/> of <fld IX=\"0\">3</fld> boxes\nSee you</Text></Shape></Shapes></PageContents>"),
                ("visio/comments.xml", $"<Comments xmlns=\"{Visio}\"><AuthorList><AuthorEntry Name=\"Ann\" ID=\"0\"/></AuthorList><CommentList><CommentEntry AuthorID=\"{commentAuthorId}\" PageID=\"0\" CommentID=\"0\">Check the numbers</CommentEntry></CommentList></Comments>")
            };
            // Each entry's writer is disposed before the next entry is created, as the archive in
            // create mode needs.
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                foreach (var (name, xml) in parts)
                {
                    using (var writer = new StreamWriter(zip.CreateEntry(name).Open()))
                    {
                        writer.Write(xml);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the package only for the time it takes to load one named part into an XElement, so
        /// later Part calls on the same file do not clash.
        /// </summary>
        static XElement Part(string package, string name)
        {
            using (var zip = ZipFile.OpenRead(package))
            using (var stream = zip.GetEntry(name).Open())
            {
                return XElement.Load(stream);
            }
        }

        [Fact]
        public void AVisioDrawingStopsAtTheLicenceCheckOfItsSnifferAndItsParserAndWriterTranslateItsText()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("boxes.vsdx");
                WriteDrawing(file);

                // No licence ships, so the sniffer stops at the component's licence check and the manager offers no file type.
                Assert.Null(roundTrip.OfferedFileType(file));
                Assert.Contains(roundTrip.Messages, message => message.StartsWith("Visio v 1.0.0.0: ", StringComparison.Ordinal));
                // Record.Exception captures what building the sniffer throws. GetBaseException
                // unwraps to the innermost exception, so a wrapping exception from the builder
                // still passes the type check.
                var sniffer = Record.Exception(() => new VisioFileTypeComponentBuilder().BuildFileSniffer("Sniffer"));
                Assert.IsType<InvalidOperationException>(sniffer.GetBaseException());

                // The file type's own parser and writer, as the manager builds them.
                var definition = roundTrip.Manager.FileTypeDefinitions.Single(d => d.FileTypeInformation.FileTypeDefinitionId.Id == "Visio v 1.0.0.0");
                var bilingual = roundTrip.Path("boxes.vsdx.sdlxliff");
                // The converter is built around the definition's own bilingual parser. Its file
                // properties are then filled by hand with the id, paths and languages, since no
                // sniffing supplies them.
                var converter = roundTrip.Manager.GetConverterToDefaultBilingual(definition.BuildExtractor().BilingualParser, bilingual);
                var properties = converter.Extractors.Single().FileConversionProperties;
                properties.FileTypeDefinitionId = new FileTypeDefinitionId("Visio v 1.0.0.0");
                properties.InputFilePath = properties.OriginalFilePath = file;
                properties.SourceLanguage = new Language("en-US");
                properties.TargetLanguage = new Language("de-DE");
                var units = new Units();
                // Units is added as a bilingual processor so that every paragraph unit produced by
                // Parse is collected in All.
                converter.AddBilingualProcessor(units);
                converter.Parse();
                // The order is the comment, the page name, the shape's comment cell, then the
                // shape text split at the line break into two paragraphs. The switch to character
                // row 1 and back shows as [1] and [0], and the field as {3}.
                Assert.Equal(new[] { "Check the numbers", "Overview", "Open the box", "Hello [1]world[0] of {3} boxes", "See you" },
                    units.All.Where(u => !u.IsStructure).Select(u => Content(u.Source)));

                var written = Assert.Single(roundTrip.ToNative(bilingual, text => text.ToUpperInvariant(), roundTrip.Path("de")));
                var shape = Part(written, "visio/pages/page1.xml").Descendants(XName.Get("Shape", Visio)).Single();
                // The writer adds a <cp IX="0"/> at the start of the second paragraph and leaves
                // the field element as it was. ToString repeats the namespace on each element, so
                // it is stripped before comparing.
                Assert.Equal("<cp IX=\"0\" />HELLO <cp IX=\"1\" />WORLD<cp IX=\"0\" /> OF <fld IX=\"0\">3</fld> BOXES\n<cp IX=\"0\" />SEE YOU",
                    string.Concat(shape.Element(XName.Get("Text", Visio)).Nodes().Select(n => n.ToString().Replace(" xmlns=\"" + Visio + "\"", ""))));
                // The comment cell is a direct child of the shape, and its V attribute carries the
                // translated text.
                Assert.Equal("OPEN THE BOX", (string)shape.Elements(XName.Get("Cell", Visio)).Single(c => (string)c.Attribute("N") == "Comment").Attribute("V"));
                // Every LangID cell in both character rows is expected to be set to "1031" after
                // writing with target de-DE.
                Assert.All(shape.Descendants(XName.Get("Cell", Visio)).Where(c => (string)c.Attribute("N") == "LangID"), c => Assert.Equal("1031", (string)c.Attribute("V")));
                // The page's display Name is translated, while NameU is left out of the check.
                Assert.Equal("OVERVIEW", (string)Part(written, "visio/pages/pages.xml").Elements().Single().Attribute("Name"));
                // The comment entry's text is translated in the comments part.
                Assert.Equal("CHECK THE NUMBERS", Part(written, "visio/comments.xml").Descendants(XName.Get("CommentEntry", Visio)).Single().Value);
            }
        }

        [Fact]
        public void A_comment_whose_author_is_not_in_the_author_list_is_kept_without_an_author()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("boxes.vsdx");
                // AuthorID "7" matches no entry in the author list.
                WriteDrawing(file, commentAuthorId: "7");
                var bundle = SettingsUtil.CreateSettingsBundle();
                new VisioSettings { ExtractComments = false }.SaveToSettingsBundle(bundle, "Visio v 1.0.0.0");
                // The bundle must be set on the manager before the extractor is built so that the
                // parser reads ExtractComments as false.
                roundTrip.Manager.SettingsBundle = bundle;

                var definition = roundTrip.Manager.FileTypeDefinitions.Single(d => d.FileTypeInformation.FileTypeDefinitionId.Id == "Visio v 1.0.0.0");
                var converter = roundTrip.Manager.GetConverterToDefaultBilingual(definition.BuildExtractor().BilingualParser, roundTrip.Path("boxes.vsdx.sdlxliff"));
                var properties = converter.Extractors.Single().FileConversionProperties;
                properties.FileTypeDefinitionId = new FileTypeDefinitionId("Visio v 1.0.0.0");
                properties.InputFilePath = properties.OriginalFilePath = file;
                properties.SourceLanguage = new Language("en-US");
                properties.TargetLanguage = new Language("de-DE");
                var units = new Units();
                converter.AddBilingualProcessor(units);
                converter.Parse();

                // Exactly one comment must be attached across all units' properties, even though
                // its author cannot be resolved.
                var comment = units.All.Where(u => u.Properties.Comments != null).SelectMany(u => u.Properties.Comments.Comments).Single();
                Assert.Equal("Check the numbers", comment.Text);
                // With extraction off, the comment text is not a translatable unit.
                Assert.DoesNotContain("Check the numbers", units.All.Where(u => !u.IsStructure).Select(u => Content(u.Source)));
            }
        }

        /// <summary>
        /// Records each paragraph unit before passing it on to the base implementation, so whatever
        /// follows this processor in the chain still receives it.
        /// </summary>
        private sealed class Units : AbstractBilingualContentProcessor
        {
            public readonly System.Collections.Generic.List<IParagraphUnit> All = new System.Collections.Generic.List<IParagraphUnit>();

            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
            {
                All.Add(paragraphUnit);
                base.ProcessParagraphUnit(paragraphUnit);
            }
        }
    }
}
