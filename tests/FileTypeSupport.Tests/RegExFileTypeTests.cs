/*
 * Exercises the RegEx file type end to end with settings bundles built in code. The parser runs
 * over temp files and its callbacks are logged. The log is replayed through a translating handler
 * into the writer, and the two preview paths and both settings pages are checked. Each test
 * instance gets a fresh temp folder, created in the constructor and deleted with its contents in
 * Dispose, which xUnit calls after each test. Events records every content callback twice, as text
 * for assertions and as a closure that can be replayed, so a single parse can drive several writer
 * runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Native.RegEx;
using Garletor.FileTypeSupport.Native.RegEx.Preview;
using Garletor.FileTypeSupport.Native.RegEx.WinUI;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class RegExFileTypeTests : IDisposable
    {
        /// <summary>
        /// Settings are saved into bundles and read by the parser, writer and pages under this id,
        /// so every component must be given the same one.
        /// </summary>
        const string Configuration = "RegEx";
        /// <summary>
        /// A new GUID per test instance keeps tests that run side by side from sharing files.
        /// </summary>
        readonly string _folder = Path.Combine(Path.GetTempPath(), "regex-" + Guid.NewGuid().ToString("N"));

        public RegExFileTypeTests() => Directory.CreateDirectory(_folder);

        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// Writes down the parser's events ("text", [start, end], {placeholder}, « », |structure|) and keeps them to replay.
        /// </summary>
        class Events : INativeExtractionContentHandler
        {
            /// <summary>
            /// Log and Replay stay index-aligned because Add appends to both together.
            /// </summary>
            public readonly List<string> Log = new List<string>();
            public readonly List<Action<INativeGenerationContentHandler>> Replay = new List<Action<INativeGenerationContentHandler>>();
            public override string ToString() => string.Join("", Log);
            void Add(string log, Action<INativeGenerationContentHandler> replay) { Log.Add(log); Replay.Add(replay); }
            public void StructureTag(IStructureTagProperties t) => Add("|" + t.TagContent + "|", h => h.StructureTag(t));
            public void Text(ITextProperties t) => Add("\"" + t.Text + "\"", h => h.Text(t));
            public void InlineStartTag(IStartTagProperties t) => Add("[" + t.TagContent, h => h.InlineStartTag(t));
            public void InlineEndTag(IEndTagProperties t) => Add(t.TagContent + "]", h => h.InlineEndTag(t));
            public void InlinePlaceholderTag(IPlaceholderTagProperties t) => Add("{" + t.TagContent + "}", h => h.InlinePlaceholderTag(t));
            public void LockedContentStart(ILockedContentProperties l) => Add("«", h => h.LockedContentStart(l));
            public void LockedContentEnd() => Add("»", h => h.LockedContentEnd());
            /// <summary>
            /// Context, custom info, location, revision and comment callbacks are neither logged
            /// nor replayed, so the expected strings show only the seven kinds above.
            /// </summary>
            public void ChangeContext(IContextProperties newContexts) { }
            public void CustomInfo(ICustomInfoProperties info) { }
            public void LocationMark(LocationMarkerId markerId) { }
            public void RevisionStart(IRevisionProperties revisionInfo) { }
            public void RevisionEnd() { }
            public void CommentStart(ICommentProperties commentInfo) { }
            public void CommentEnd() { }
            public void ParagraphComments(ICommentProperties commentInfo) { }
        }

        /// <summary>
        /// A minimal output properties holder. Clone is MemberwiseClone, a shallow copy.
        /// </summary>
        class OutputProps : INativeOutputFileProperties
        {
            public string OutputFilePath { get; set; }
            public Codepage Encoding { get; set; }
            public ContentRestriction ContentRestriction { get; set; }
            public object Clone() => MemberwiseClone();
        }

        /// <summary>
        /// Saves common settings (line breaks, BOM) and inline tag rules into a fresh bundle under
        /// the configuration id. With no rules, the inline rule list is empty.
        /// </summary>
        static ISettingsBundle Bundle(LineBreakHandlingType lineBreaks, WriteUtf8BomType bom, params InlineRule[] rules)
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            new CommonSettings { LineBreakHandling = lineBreaks, WriteUtf8Bom = bom }.SaveToSettingsBundle(bundle, Configuration);
            new InlineTagsSettings { InlineRules = new ObservableList<InlineRule>(rules) }.SaveToSettingsBundle(bundle, Configuration);
            return bundle;
        }

        /// <summary>
        /// A paired inline rule. When translatable is false, the parser locks the content between
        /// the tags, shown as « » in the event log.
        /// </summary>
        static InlineRule Pair(string opening, string closing, bool translatable = true) =>
            new InlineRule { TagType = InlineRule.TagTypeOption.Pair, OpeningDef = opening, ClosingDef = closing, IsContentTranslatable = translatable };

        /// <summary>
        /// new UTF8Encoding(true) writes the UTF-8 byte order mark before the content, and false
        /// writes none. This method hides System.IO.File, so other calls spell out the full type
        /// name.
        /// </summary>
        string File(string content, bool bom)
        {
            var path = Path.Combine(_folder, Guid.NewGuid().ToString("N") + ".txt");
            System.IO.File.WriteAllText(path, content, new UTF8Encoding(bom));
            return path;
        }

        /// <summary>
        /// Calls InitializeSettings, then SetFileProperties, then ParseNext until it returns false.
        /// The parser's metadata ends up on the returned FileProperties.
        /// </summary>
        static (Events events, FileProperties file) Parse(string path, ISettingsBundle bundle)
        {
            var events = new Events();
            var file = new FileProperties();
            file.FileConversionProperties.InputFilePath = path;
            using (var parser = new RegExParser { PropertiesFactory = new PropertiesFactory(), Output = events })
            {
                parser.InitializeSettings(bundle, Configuration);
                parser.SetFileProperties(file);
                while (parser.ParseNext())
                {
                }
            }
            return (events, file);
        }

        [Fact]
        public void TheParserMakesParagraphsOfTextBetweenEmptyLinesAndTagsOfTheInlinePatterns()
        {
            var path = File("Title <b>bold</b> {0}\r\nnext line\r\n\r\n  Second [[code]] end\r\n", true);
            // The first rule has only an opening pattern, so each match becomes a placeholder,
            // "{0}" logged as "{{0}}". The "[[ ]]" pair is not translatable.
            var bundle = Bundle(LineBreakHandlingType.Replace, WriteUtf8BomType.Preserve,
                new InlineRule { OpeningDef = @"\{\d+\}" }, Pair("<b>", "</b>"), Pair(@"\[\[", @"\]\]", false));

            var (events, file) = Parse(path, bundle);

            // With Replace, the single CRLF inside the first paragraph becomes a placeholder. The
            // empty line, plus the next line's leading two spaces, becomes one structure tag, and
            // "code" is locked. The final CRLF is a structure tag of its own.
            Assert.Equal("\"Title \"[<b>\"bold\"</b>]\" \"{{0}}{\r\n}\"next line\"|\r\n\r\n  |\"Second \"[[[«\"code\"»]]]\" end\"|\r\n|", events.ToString());
            // The parser stores the detected CRLF and the presence of a BOM as file metadata,
            // which the writer uses later.
            Assert.Equal("\r\n", file.FileConversionProperties.GetMetaData(RegExHelper.LineBreakTypeMetadataKey));
            Assert.Equal("True", file.FileConversionProperties.GetMetaData(RegExHelper.HasUtf8BomMetadataKey));
        }

        [Fact]
        public void TheWriterPutsTheTranslationBackWithTheFilesLineBreaksAndByteOrderMarkAsSet()
        {
            var path = File("Hello <b>world</b>\nagain\n\nBye\n", true);
            var bundle = Bundle(LineBreakHandlingType.Replace, WriteUtf8BomType.Preserve, Pair("<b>", "</b>"));
            var (events, file) = Parse(path, bundle);
            // Keys must match a whole text event exactly. Any text not in the map, and every tag
            // or line break placeholder, passes through unchanged.
            var translations = new Dictionary<string, string> { ["Hello "] = "Hallo ", ["world"] = "Welt", ["again"] = "nochmals", ["Bye"] = "Tschüss" };

            byte[] Write(WriteUtf8BomType bom)
            {
                // The output name comes from the BOM option, so the two Write calls do not
                // overwrite each other's file.
                var output = Path.Combine(_folder, bom + ".out.txt");
                using (var writer = new RegExWriter())
                {
                    writer.InitializeSettings(Bundle(LineBreakHandlingType.Replace, bom), Configuration);
                    writer.SetFileProperties(file);
                    writer.SetOutputProperties(new OutputProps { OutputFilePath = output, Encoding = new Codepage(Encoding.UTF8) });
                    // Replay happens between StartOfInput and EndOfInput. The writer is disposed
                    // before the bytes are read back.
                    writer.StartOfInput();
                    var translating = new TranslatingHandler(writer, translations);
                    events.Replay.ForEach(replay => replay(translating));
                    writer.EndOfInput();
                }
                return System.IO.File.ReadAllBytes(output);
            }

            var preserved = Write(WriteUtf8BomType.Preserve);
            // The source had a BOM, so Preserve writes one. The line break placeholder is written
            // back as the file's own "\n", as recorded in the metadata.
            Assert.Equal(new UTF8Encoding(true).GetPreamble().Concat(Encoding.UTF8.GetBytes("Hallo <b>Welt</b>\nnochmals\n\nTschüss\n")), preserved);
            var removed = Write(WriteUtf8BomType.RemoveIfPresent);
            Assert.Equal("Hallo <b>Welt</b>\nnochmals\n\nTschüss\n", Encoding.UTF8.GetString(removed));
            // With RemoveIfPresent, the first byte is 'H' rather than the first byte of a BOM.
            Assert.Equal((byte)'H', removed[0]);
        }

        /// <summary>
        /// Hands the events on to a writer, the texts translated.
        /// </summary>
        class TranslatingHandler : INativeGenerationContentHandler
        {
            readonly INativeGenerationContentHandler _writer;
            readonly Dictionary<string, string> _translations;
            public TranslatingHandler(INativeGenerationContentHandler writer, Dictionary<string, string> translations) { _writer = writer; _translations = translations; }
            /// <summary>
            /// A new TextProperties is passed on instead of changing the logged one, so the same
            /// events can be replayed a second time with their original text.
            /// </summary>
            public void Text(ITextProperties t) => _writer.Text(new TextProperties(_translations.TryGetValue(t.Text, out var translated) ? translated : t.Text));
            public void StructureTag(IStructureTagProperties t) => _writer.StructureTag(t);
            public void InlineStartTag(IStartTagProperties t) => _writer.InlineStartTag(t);
            public void InlineEndTag(IEndTagProperties t) => _writer.InlineEndTag(t);
            public void InlinePlaceholderTag(IPlaceholderTagProperties t) => _writer.InlinePlaceholderTag(t);
            public void LockedContentStart(ILockedContentProperties l) => _writer.LockedContentStart(l);
            public void LockedContentEnd() => _writer.LockedContentEnd();
            /// <summary>
            /// Context, comment, revision, paragraph and segment callbacks are dropped; in this
            /// test the writer only receives the content events.
            /// </summary>
            public void ChangeContext(IContextProperties newContexts) { }
            public void CustomInfo(ICustomInfoProperties info) { }
            public void LocationMark(LocationMarkerId markerId) { }
            public void RevisionStart(IRevisionProperties revisionInfo) { }
            public void RevisionEnd() { }
            public void CommentStart(ICommentProperties commentInfo) { }
            public void CommentEnd() { }
            public void ParagraphComments(ICommentProperties commentInfo) { }
            public void ParagraphUnitStart(IParagraphUnitProperties properties) { }
            public void ParagraphUnitEnd() { }
            public void SegmentStart(ISegmentPairProperties properties) { }
            public void SegmentEnd() { }
        }

        [Fact]
        public void AnUnclosedPairStaysTextRemovedLineBreaksBecomeSpacesAndABadPatternIsReported()
        {
            // The file has no BOM and an unclosed "<b>".
            var path = File("one <b>two\n  three", false);

            var (events, file) = Parse(path, Bundle(LineBreakHandlingType.Remove, WriteUtf8BomType.Preserve, Pair("<b>", "</b>")));
            // The unclosed "<b>" is emitted as plain text between its neighbours. With Remove, the
            // "\n" together with the following two spaces becomes a single space: "two three".
            Assert.Equal("\"one \"\"<b>\"\"two three\"", events.ToString());
            Assert.Equal("False", file.FileConversionProperties.GetMetaData(RegExHelper.HasUtf8BomMetadataKey));

            // "(" is not a valid regular expression. Parsing throws, and the message quotes the
            // bad pattern.
            var e = Assert.Throws<FileTypeSupportException>(() => Parse(path, Bundle(LineBreakHandlingType.Keep, WriteUtf8BomType.Preserve, new InlineRule { OpeningDef = "(" })));
            Assert.Contains("\"(\"", e.Message);
        }

        [Fact]
        public void TheInternalPreviewIsAPageWithItsScriptStyleAndAClickableSpanPerSegment()
        {
            var output = Path.Combine(_folder, "preview.txt");
            var file = new FileProperties();
            // Stands in for the line break metadata that parsing would have recorded.
            file.FileConversionProperties.SetMetaData(RegExHelper.LineBreakTypeMetadataKey, "\n");
            var factory = new PropertiesFactory();
            var writer = new InternalPreviewWriter();
            writer.SetFileProperties(file);
            writer.SetOutputProperties(new OutputProps { OutputFilePath = output });
            writer.StartOfInput();
            writer.StructureTag(factory.CreateStructureTagProperties("^"));
            writer.ParagraphUnitStart(new ParagraphUnitProperties { ParagraphUnitId = new ParagraphUnitId("p1") });
            writer.SegmentStart(new SegmentPairProperties { Id = new SegmentId(2) });
            writer.Text(factory.CreateTextProperties("a<b"));
            // The placeholder is created for "\r\n", but the preview writes it as "<br>".
            writer.InlinePlaceholderTag(RegExHelper.CreateLineBreakPlaceholder(factory, "\r\n"));
            writer.Text(factory.CreateTextProperties("c"));
            writer.SegmentEnd();
            writer.StructureTag(factory.CreateStructureTagProperties("\n\n"));
            writer.EndOfInput();

            // The writer writes its HTML to the .html path derived from the .txt output path.
            var html = System.IO.File.ReadAllText(PreviewHelper.ConvertTxtFileExtensionToHtml(output));
            Assert.Contains("function garletor_setActiveHighlight(id)", html);
            Assert.Contains(".garletor_active", html);
            // The span id joins the paragraph unit id and the segment id with "_". "<" is escaped,
            // the "\n\n" structure tag becomes two "<br>", and nothing appears between "<body>"
            // and the span for the "^" structure tag.
            Assert.Contains("<body>" + Environment.NewLine + "<span id=\"garletor_span_p1_2\" name=\"garletor_jump_p1_2\" onClick=\"window.external.SelectSegment('p1_2')\">a&lt;b<br>c</span><br><br>", html);
            Assert.EndsWith("</html>" + Environment.NewLine, html);
        }

        [Fact]
        public void TheHtmlPreviewPutsEachAnnotatedSegmentInASigElement()
        {
            var transcoder = new AnnotationTranscoder();
            // The encoded start marker carries the id between "GARLETOR/" parts, and the end
            // marker adds "-/" before it; the text between them is one segment.
            var input = File("x & y\n" + transcoder.Encode("GARLETOR/ab1DELIMITER2/GARLETOR") + "a < b\nc"
                + transcoder.Encode("GARLETOR/-/ab1DELIMITER2/GARLETOR") + "\n", false);
            var output = Path.Combine(_folder, "preview.html");
            var component = new HtmlPreviewTransformationComponent();

            component.Transform(input, output);

            var html = System.IO.File.ReadAllText(output);
            // The marked text becomes a sig element whose id is the marker's id. "&" and "<" are
            // escaped, and each "\n" becomes "<br>".
            Assert.Contains("<body>x &amp; y<br><sig id=\"ab1DELIMITER2\">a &lt; b<br>c</sig><br></body>", html);
            Assert.Contains(".garletor_active", html);
        }

        [Fact]
        public void TheSettingsPagesShowTheSettingsOfTheBundleAndSaveWhatIsChosen()
        {
            // Line breaks Keep, BOM Preserve, and one non-translatable "<b>" pair: the values the
            // pages should show.
            var bundle = Bundle(LineBreakHandlingType.Keep, WriteUtf8BomType.Preserve, Pair("<b>", "</b>", false));

            using (var commonPage = new CommonSettingsPage { DataSource = bundle, FileTypeConfigurationId = Configuration })
            {
                var radios = AllControls(commonPage.Control).OfType<RadioButton>().ToList();
                Assert.True(radios.Single(radio => radio.Name == "_lineBreakKeepRadio").Checked);
                // After Save, ResetToDefaults changes the controls to Replace. The bundle still
                // reads Keep below, which shows the reset is not saved unless Save is called
                // again.
                radios.Single(radio => radio.Name == "_utf8BomAddRadio").Checked = true;
                commonPage.Save();
                commonPage.ResetToDefaults();
                Assert.True(radios.Single(radio => radio.Name == "_lineBreakReplaceRadio").Checked);
            }
            var saved = new CommonSettings();
            saved.PopulateFromSettingsBundle(bundle, Configuration);
            Assert.Equal(WriteUtf8BomType.AddIfMissing, saved.WriteUtf8Bom);
            Assert.Equal(LineBreakHandlingType.Keep, saved.LineBreakHandling);

            using (var inlinePage = new InlineTagsPage { DataSource = bundle, FileTypeConfigurationId = Configuration })
            {
                var list = AllControls(inlinePage.Control).OfType<ListView>().Single();
                var row = list.Items.Cast<ListViewItem>().Single();
                // The first four columns show opening pattern, closing pattern, tag type and
                // whether the content is translatable.
                Assert.Equal(new[] { "<b>", "</b>", "Pair", "False" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(item => item.Text));
                inlinePage.ResetToDefaults();
                // Resetting the inline page leaves no rules in the list.
                Assert.Empty(list.Items);
            }
        }

        /// <summary>
        /// Depth first: each child comes right before all of its own descendants, so radios and
        /// lists nested in panels are found.
        /// </summary>
        static IEnumerable<Control> AllControls(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(AllControls(child)));
    }
}
