/*
 * Tests the ODF filter by writing small OpenDocument zip packages to temp files, running the
 * filter's parser over them, and checking either what reaches a recording handler or what the
 * writer produces. The parser and writer are internal types made by reflection and wired by hand.
 * The parser gets a properties factory, an output handler and file properties. The writer gets
 * output properties, file properties with a target language, and a start-of-input call. In the
 * round-trip tests, the Translate handler sits between parser and writer, so each parsed text
 * either passes through or is replaced, and the output package is read only after the writer's
 * EndOfInput. Each test deletes its temp files in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Garletor.Core.Bcm.BcmModel;
using File = System.IO.File;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Odf.Preview.Odt.Annotation;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Settings;
using Garletor.FileTypeSupport.Filters.Odf.Sniffer;
using DocumentItemFactory = Garletor.FileTypeSupport.Framework.Bilingual.DocumentItemFactory;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class OdfFilterTests
    {
        /// <summary>
        /// The four prefixes declared here are the ones used in Prelude, Body and the generated
        /// styles.xml, so all of these parts stay well-formed XML.
        /// </summary>
        const string Namespaces = "xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:style=\"urn:oasis:names:tc:opendocument:xmlns:style:1.0\" " +
                                  "xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" xmlns:fo=\"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0\"";

        /// <summary>
        /// Declares one automatic text style, T1, with bold weight. The parser test expects the
        /// span using T1 to carry bold formatting. The writer test expects the new italic style to
        /// be named T2 because T1 is already taken.
        /// </summary>
        const string Prelude = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<office:document-content " + Namespaces + " office:version=\"1.2\">" +
                               "<office:automatic-styles><style:style style:name=\"T1\" style:family=\"text\"><style:text-properties fo:font-weight=\"bold\"/></style:style></office:automatic-styles>";

        /// <summary>
        /// Holds a heading, then a paragraph with plain text, a T1 span, a text:s element with
        /// c="2", and an escaped ampersand, then an empty paragraph. In the parser test's expected
        /// string, the empty paragraph adds nothing.
        /// </summary>
        const string Body = "<office:body><office:text><text:h text:outline-level=\"1\">Title</text:h>\n" +
                            "<text:p text:style-name=\"Standard\">Hello <text:span text:style-name=\"T1\">bold</text:span><text:s text:c=\"2\"/>A &amp; B</text:p><text:p/></office:text></office:body>";

        /// <summary>
        /// Resolves the type by its full name in the assembly that holds TagDirectory, so
        /// "Parser.OdfParser" becomes "Garletor.FileTypeSupport.Filters.Odf.Parser.OdfParser".
        /// Passing true lets Activator use a non-public parameterless constructor. An unknown name
        /// makes GetType return null, and CreateInstance then throws.
        /// </summary>
        static T Create<T>(string name) => (T)Activator.CreateInstance(typeof(TagDirectory).Assembly.GetType("Garletor.FileTypeSupport.Filters.Odf." + name), true);

        static string MakePackage(string mimeType, string meta = null)
        {
            // GetTempFileName creates an empty file, and ZipArchiveMode.Create refuses a path that
            // already exists, so the file is deleted before the archive is opened there.
            var path = Path.GetTempFileName();
            File.Delete(path);
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                // Each entry is written and its stream disposed before the next entry is created,
                // because in Create mode a ZipArchive allows only one open entry stream at a time.
                void Add(string name, string text)
                {
                    using (var writer = new StreamWriter(zip.CreateEntry(name).Open()))
                        writer.Write(text);
                }
                // The mimetype entry goes in first; the writer test checks that the output package
                // also starts with it.
                Add("mimetype", mimeType);
                // Only the meta test passes a meta part, so the other packages have no meta.xml.
                if (meta != null)
                    Add("meta.xml", meta);
                Add("content.xml", Prelude + Body + "</office:document-content>");
                Add("styles.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<office:document-styles " + Namespaces + "><office:styles>" +
                                  "<style:default-style style:family=\"paragraph\"><style:text-properties fo:font-size=\"12pt\"/></style:default-style></office:styles></office:document-styles>");
                // The manifest's media type repeats the mimetype argument, so both declarations
                // agree; the sniffer test varies only this argument between packages.
                Add("META-INF/manifest.xml", "<manifest:manifest xmlns:manifest=\"urn:oasis:names:tc:opendocument:xmlns:manifest:1.0\"><manifest:file-entry manifest:full-path=\"/\" manifest:media-type=\"" + mimeType + "\"/></manifest:manifest>");
            }
            // The caller owns the returned path and must delete it.
            return path;
        }

        /// <summary>
        /// Adds the structure-tag interface to Props so that Factory can return it from
        /// CreateStructureTagProperties.
        /// </summary>
        class StructureProps : Props, IStructureTagProperties { }

        /// <summary>
        /// The explicit implementation is reached only through IPropertiesFactory, which is the
        /// type the parser receives.
        /// </summary>
        class Factory : PropsFactory, IPropertiesFactory
        {
            IStructureTagProperties IPropertiesFactory.CreateStructureTagProperties(string tagContent) => new StructureProps { TagContent = tagContent };
        }

        class OutputProps : INativeOutputFileProperties
        {
            public string OutputFilePath { get; set; }
            public Codepage Encoding { get; set; }
            public ContentRestriction ContentRestriction { get; set; }
            /// <summary>
            /// MemberwiseClone gives a shallow copy of the three properties.
            /// </summary>
            public object Clone() => MemberwiseClone();
        }

        /// <summary>
        /// Hands what the parser reads to the writer, each text by its translation.
        /// </summary>
        class Translate : AbstractNativeFileWriter, INativeExtractionContentHandler
        {
            /// <summary>
            /// Receives every call, whether passed through or replacing a text.
            /// </summary>
            public INativeFileWriter Writer;
            /// <summary>
            /// Keyed by the whole text string as parsed. An action may make any number of writer
            /// calls in place of that one text.
            /// </summary>
            public Dictionary<string, Action> Replace;
            public override void StructureTag(IStructureTagProperties tagInfo) => Writer.StructureTag(tagInfo);
            public override void InlineStartTag(IStartTagProperties tagInfo) => Writer.InlineStartTag(tagInfo);
            public override void InlineEndTag(IEndTagProperties tagInfo) => Writer.InlineEndTag(tagInfo);
            public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo) => Writer.InlinePlaceholderTag(tagInfo);
            /// <summary>
            /// A text with no exact key passes to the writer unchanged. For example, "Hello "
            /// matches a key and runs its action, which writes a start tag, "Hallo", an end tag and
            /// " ".
            /// </summary>
            public override void Text(ITextProperties textInfo)
            {
                if (Replace.TryGetValue(textInfo.Text, out var say)) say();
                else Writer.Text(textInfo);
            }
        }

        static INativeFileWriter Writer(string input, string output)
        {
            // The writer is built before any file properties exist, and the output path is set
            // first.
            var writer = Create<INativeFileWriter>("Writer.OdfWriter");
            writer.SetOutputProperties(new OutputProps { OutputFilePath = output });
            var file = new DocumentItemFactory().CreateFileProperties();
            // Points the writer at the original package. The target language de-DE is what the
            // writer test expects to appear as fo:language="de" fo:country="DE".
            file.FileConversionProperties.OriginalFilePath = input;
            file.FileConversionProperties.TargetLanguage = new Language("de-DE");
            var cycle = (INativeContentCycleAware)writer;
            cycle.SetFileProperties(file);
            // StartOfInput is called here, so callers can send content to the returned writer
            // straight away.
            cycle.StartOfInput();
            return writer;
        }

        static INativeFileParser Parser(string path, IPropertiesFactory factory, INativeExtractionContentHandler output)
        {
            // Unlike Writer, this method makes no StartOfInput call. The tests call ParseNext
            // until it returns false.
            var parser = Create<INativeFileParser>("Parser.OdfParser");
            parser.PropertiesFactory = factory;
            // The output handler set here receives every text and tag the parser reads.
            parser.Output = output;
            var file = new DocumentItemFactory().CreateFileProperties();
            file.FileConversionProperties.InputFilePath = path;
            ((INativeContentCycleAware)parser).SetFileProperties(file);
            return parser;
        }

        [Fact]
        public void TheParserGivesTheParagraphsTextWithTheirSpansAsFormattedTagsAndTheirSpacesAsPlaceholders()
        {
            var path = MakePackage("application/vnd.oasis.opendocument.text");
            try
            {
                var recorder = new Recorder();
                var parser = Parser(path, new Factory(), recorder);
                // Each ParseNext call reads on until it returns false, which drives the whole
                // package through the recorder.
                while (parser.ParseNext()) { }

                // In the expected string, texts are in quotes, the span's tags in brackets and the
                // text:s element in braces. The entity &amp; arrives as a plain "&".
                Assert.Equal("\"Title\"\"Hello \"[<text:span text:style-name=\"T1\">\"bold\"</text:span>]{<text:s text:c=\"2\"/>}\"A & B\"", recorder.ToString());
                // Tags[0] is the span's start tag and Tags[2] the text:s placeholder, matching
                // their order in the expected string.
                var span = (IStartTagProperties)recorder.Tags[0];
                // The bold value comes from T1's fo:font-weight="bold" in the automatic styles.
                Assert.Equal("True", span.Formatting[Bold.Name].StringValue);
                // text:c="2" gives the placeholder a text equivalent of two spaces.
                Assert.Equal("  ", ((IPlaceholderTagProperties)recorder.Tags[2]).TextEquivalent);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AStyleAddedToTheStylesFileLeavesItsFootnoteContinuationNoticesInPlace()
        {
            // The styles part is a plain XML file here, not a package, and the updater is pointed
            // at it directly.
            var path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                    "<office:document-styles xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:style=\"urn:oasis:names:tc:opendocument:xmlns:style:1.0\" xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\">" +
                    "<office:styles><text:notes-configuration text:note-class=\"footnote\">" +
                    "<text:footnote-continuation-notice-forward>Continued on the next page</text:footnote-continuation-notice-forward>" +
                    "<text:footnote-continuation-notice-backward>Continued from the last page</text:footnote-continuation-notice-backward>" +
                    "</text:notes-configuration></office:styles><office:automatic-styles></office:automatic-styles></office:document-styles>");
                var updater = new Garletor.FileTypeSupport.Filters.Odf.Writer.StylesUpdater(path,
                    new Garletor.FileTypeSupport.Filters.Odf.Common.OdfSubFileInfo(Garletor.FileTypeSupport.Filters.Odf.Common.OdfSubFiles.Styles, path));
                // AddNewStyle returns the name of the style it adds, with "T" passed as the
                // prefix. The assertions look for that returned name in the file.
                var styleName = updater.AddNewStyle(UserFormattingType.Bold,
                    new Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager.StylesManager(Garletor.FileTypeSupport.Filters.Odf.Common.OdfType.Odt), "T");
                // UpdateStyles writes back to the same path, which is then read to check that the
                // new style was added and that both continuation notices are unchanged.
                updater.UpdateStyles();

                var written = File.ReadAllText(path);
                Assert.Contains("style:name=\"" + styleName + "\"", written);
                Assert.Contains(">Continued on the next page</text:footnote-continuation-notice-forward>", written);
                Assert.Contains(">Continued from the last page</text:footnote-continuation-notice-backward>", written);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TheWriterPutsTheTranslationsIntoTheBodyWithANewStyleForAppliedFormattingAndTheTargetLanguageOnTheStyles()
        {
            var input = MakePackage("application/vnd.oasis.opendocument.text");
            var output = Path.GetTempFileName();
            try
            {
                var factory = new Factory();
                var writer = Writer(input, output);
                // Each replacement text is made by the same factory the parser uses and goes
                // straight to the writer.
                void Say(string text) => writer.Text(factory.CreateTextProperties(text));
                var translate = new Translate
                {
                    Writer = writer,
                    Replace = new Dictionary<string, Action>
                    {
                        { "Title", () => Say("Titel") },
                        { "Hello ", () =>
                            {
                                // The quick tag <cf italic="true"> has no existing style, so the
                                // writer adds T2 with the italic properties shown in the expected
                                // content.
                                writer.InlineStartTag(factory.CreateStartTagProperties("<cf italic=\"true\">"));
                                Say("Hallo");
                                writer.InlineEndTag(factory.CreateEndTagProperties("</cf>"));
                                Say(" ");
                            }
                        },
                        { "bold", () => Say("fett") },
                        { "A & B", () => Say("A & B <neu>") },
                    }
                };
                // The parser's output is the Translate handler, so parsing and writing happen in
                // one pass over the input.
                var parser = Parser(input, factory, translate);
                // EndOfInput follows the last ParseNext, before the output package is opened.
                while (parser.ParseNext()) { }
                ((INativeContentCycleAware)writer).EndOfInput();

                using (var zip = ZipFile.OpenRead(output))
                {
                    // The output package keeps mimetype as its first entry.
                    Assert.Equal("mimetype", zip.Entries[0].FullName);
                    var content = new StreamReader(zip.GetEntry("content.xml").Open()).ReadToEnd();
                    // T1 is taken, so the applied italics get T2; the text styles take the target language.
                    Assert.Equal(Prelude.Replace("fo:font-weight=\"bold\"/>", "fo:font-weight=\"bold\" fo:language=\"de\" fo:country=\"DE\"/>")
                                        .Replace("</office:automatic-styles>", "<style:style style:name=\"T2\" style:family=\"text\"><style:text-properties fo:font-style=\"italic\" style:font-style-asian=\"italic\" style:font-style-complex=\"italic\"/></style:style>" + "</office:automatic-styles>") +
                                 Body.Replace(">Title<", ">Titel<").Replace("Hello ", "<text:span text:style-name=\"T2\">Hallo</text:span> ")
                                     .Replace(">bold<", ">fett<").Replace("A &amp; B", "A &amp; B &lt;neu&gt;") +
                                 "</office:document-content>", content);
                    // The styles part is also present in the output package.
                    Assert.NotNull(zip.GetEntry("styles.xml"));
                }
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        [Fact]
        public void TheDocumentPropertiesTheSettingsChooseAreTranslatedInTheMetaPart()
        {
            // The meta part has a generator, a title and a user-defined property. Only the title,
            // "Doc", gets a replacement later.
            const string meta = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<office:document-meta xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" " +
                                "xmlns:meta=\"urn:oasis:names:tc:opendocument:xmlns:meta:1.0\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\"><office:meta><meta:generator>Gen</meta:generator>" +
                                "<dc:title>Doc</dc:title><meta:user-defined meta:name=\"N\">Val</meta:user-defined></office:meta></office:document-meta>";
            var input = MakePackage("application/vnd.oasis.opendocument.text", meta);
            var output = Path.GetTempFileName();
            try
            {
                var bundle = SettingsUtil.CreateSettingsBundle();
                // With DoNotExtract saved under "Odt", the recorded output starts with the
                // heading's text, so no meta text is read before the body.
                new OdfSettings { DocumentPropertiesExtractMode = DocumentPropertiesExtractMode.DoNotExtract }.SaveToSettingsBundle(bundle, "Odt");
                var recorder = new Recorder();
                var parser = Parser(input, new Factory(), recorder);
                ((ISettingsAware)parser).InitializeSettings(bundle, "Odt");
                while (parser.ParseNext()) { }
                Assert.StartsWith("\"Title\"", recorder.ToString());

                // Saving default OdfSettings over the same key switches the bundle back to the
                // standard mode for the second run.
                new OdfSettings().SaveToSettingsBundle(bundle, "Odt");
                var factory = new Factory();
                var writer = Writer(input, output);
                var translate = new Translate { Writer = writer, Replace = new Dictionary<string, Action> { { "Doc", () => writer.Text(factory.CreateTextProperties("Dok")) } } };
                // A fresh parser is made for the second run, and the settings are applied to it
                // again.
                parser = Parser(input, factory, translate);
                ((ISettingsAware)parser).InitializeSettings(bundle, "Odt");
                while (parser.ParseNext()) { }
                ((INativeContentCycleAware)writer).EndOfInput();

                // In the standard mode the title is translated; the generator and the user-defined value stay.
                using (var zip = ZipFile.OpenRead(output))
                    Assert.Equal(meta.Replace(">Doc<", ">Dok<"), new StreamReader(zip.GetEntry("meta.xml").Open()).ReadToEnd());
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        [Fact]
        public void TextInANonTranslatableStyleIsLockedOrLeftInTheStructureAsItsRuleSays()
        {
            var path = MakePackage("application/vnd.oasis.opendocument.text");
            try
            {
                // Each call builds a fresh bundle with one rule, mapping style T1 to the given tag
                // property, and parses the same package again.
                string Parse(TagProperty tagProperty)
                {
                    var styles = new UserSettingsNonTranslatableStyles();
                    styles.AddStyleMappingRule("T1", tagProperty);
                    var bundle = SettingsUtil.CreateSettingsBundle();
                    styles.SaveToSettingsBundle(bundle, "Odt");
                    var recorder = new Recorder();
                    var parser = Parser(path, new Factory(), recorder);
                    ((ISettingsAware)parser).InitializeSettings(bundle, "Odt");
                    while (parser.ParseNext()) { }
                    return recorder.ToString();
                }

                // With the Inline rule, the span's tags stay and its text "bold" appears between «
                // and » in the expected string, which the test name calls locked.
                Assert.Equal("\"Title\"\"Hello \"[<text:span text:style-name=\"T1\">«\"bold\"»</text:span>]{<text:s text:c=\"2\"/>}\"A & B\"", Parse(TagProperty.Inline));
                // With the Structure rule, both the span and its text are absent from the recorded
                // output; the texts before and after it and the placeholder remain.
                Assert.Equal("\"Title\"\"Hello \"{<text:s text:c=\"2\"/>}\"A & B\"", Parse(TagProperty.Structure));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void EachSnifferTakesOnlyThePackagesOfItsOwnKind()
        {
            // The text-template media type is accepted by the text sniffer just like a plain text
            // document.
            var text = MakePackage("application/vnd.oasis.opendocument.text-template");
            var sheet = MakePackage("application/vnd.oasis.opendocument.spreadsheet");
            var plain = Path.GetTempFileName();
            // The plain file is not a zip archive at all.
            File.WriteAllText(plain, "not a package");
            try
            {
                // Uses an en-US language and a default Codepage, and passes null for the last two
                // arguments. Only IsSupported is checked.
                bool Sniff(INativeFileSniffer sniffer, string path) => sniffer.Sniff(path, new Language("en-US"), new Codepage(), null, null).IsSupported;
                Assert.True(Sniff(new OdtSniffer(), text));
                Assert.False(Sniff(new OdtSniffer(), sheet));
                Assert.True(Sniff(new OdsSniffer(), sheet));
                Assert.False(Sniff(new OdpSniffer(), sheet));
                Assert.False(Sniff(new OdtSniffer(), plain));
            }
            finally
            {
                File.Delete(text);
                File.Delete(sheet);
                File.Delete(plain);
            }
        }

        [Fact]
        public void AQuickTagOfFormattingTheFilterDoesNotKnowIsRefused()
        {
            // A known attribute maps to its formatting type; bold="false" gives NoBold.
            Assert.Equal(UserFormattingType.NoBold, UserAppliedFormatting.GetFormattingType("<cf bold=\"false\">"));
            // An attribute outside the known set makes GetFormattingType throw ArgumentException.
            Assert.Throws<ArgumentException>(() => UserAppliedFormatting.GetFormattingType("<cf blink=\"true\">"));
        }
    }
}
