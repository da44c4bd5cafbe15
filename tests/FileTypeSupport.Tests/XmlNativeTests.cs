/*
 * Tests the native XML file type. A parser reads a file into events, which Events records both as
 * a compact log string and as a list of replayable calls. Write replays those calls through
 * TranslatingHandler into a writer, swapping each text for its translation, and returns the bytes
 * written. Other tests save parser or writer settings to a bundle under one configuration id
 * before initialising. They create classes by name from the parser's assembly and run the
 * sniffers, the locked-content processor, and the preview writer with its post-writing tweaker.
 * Each test instance works in its own temporary folder, which Dispose deletes with everything in
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Native.Xml;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class XmlNativeTests : IDisposable
    {
        /// <summary>
        /// Settings are saved and read back under this id. SaveToSettingsBundle and
        /// InitializeSettings must use the same value, or the settings are not found.
        /// </summary>
        const string Configuration = "Xml";
        readonly string _folder = Path.Combine(Path.GetTempPath(), "xml-" + Guid.NewGuid().ToString("N"));

        public XmlNativeTests() => Directory.CreateDirectory(_folder);

        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// Writes down the parser's events ("text", [start, end], {placeholder}, « », |structure|) and keeps them, with its custom
        /// infos (the rules' whitespace settings), to replay.
        /// </summary>
        class Events : INativeExtractionContentHandler
        {
            /// <summary>
            /// One entry per recorded event, in order. Replay holds the matching call at the same
            /// index.
            /// </summary>
            public readonly List<string> Log = new List<string>();
            public readonly List<Action<INativeGenerationContentHandler>> Replay = new List<Action<INativeGenerationContentHandler>>();
            public override string ToString() => string.Join("", Log);
            /// <summary>
            /// Adding both lists together is what keeps Log and Replay aligned.
            /// </summary>
            void Add(string log, Action<INativeGenerationContentHandler> replay) { Log.Add(log); Replay.Add(replay); }
            public void StructureTag(IStructureTagProperties t) => Add("|" + t.TagContent + "|", h => h.StructureTag(t));
            public void Text(ITextProperties t) => Add("\"" + t.Text + "\"", h => h.Text(t));
            public void InlineStartTag(IStartTagProperties t) => Add("[" + t.TagContent, h => h.InlineStartTag(t));
            public void InlineEndTag(IEndTagProperties t) => Add(t.TagContent + "]", h => h.InlineEndTag(t));
            public void InlinePlaceholderTag(IPlaceholderTagProperties t) => Add("{" + t.TagContent + "}", h => h.InlinePlaceholderTag(t));
            public void LockedContentStart(ILockedContentProperties l) => Add("«", h => h.LockedContentStart(l));
            public void LockedContentEnd() => Add("»", h => h.LockedContentEnd());
            /// <summary>
            /// Context, location, revision and comment events are neither logged nor kept, so Write
            /// never replays them.
            /// </summary>
            public void ChangeContext(IContextProperties newContexts) { }
            /// <summary>
            /// Logs an empty string, so custom infos leave ToString unchanged but are still passed
            /// to the writer.
            /// </summary>
            public void CustomInfo(ICustomInfoProperties info) => Add("", h => h.CustomInfo(info));
            public void LocationMark(LocationMarkerId markerId) { }
            public void RevisionStart(IRevisionProperties revisionInfo) { }
            public void RevisionEnd() { }
            public void CommentStart(ICommentProperties commentInfo) { }
            public void CommentEnd() { }
            public void ParagraphComments(ICommentProperties commentInfo) { }
        }

        /// <summary>
        /// Writes UTF-8 without a byte order mark, which the BOM check relies on. System.IO.File is
        /// spelled out because this method's name hides the class.
        /// </summary>
        string File(string content)
        {
            var path = Path.Combine(_folder, Guid.NewGuid().ToString("N") + ".xml");
            System.IO.File.WriteAllText(path, content, new UTF8Encoding(false));
            return path;
        }

        /// <summary>
        /// Order matters: the factory and output are set before the file properties, then
        /// StartOfInput, ParseNext until it returns false, and EndOfInput. Both the input path and
        /// the OriginalFilePath are set to the file itself.
        /// </summary>
        static (Events events, FileProperties file) Parse(XmlParser parser, string path)
        {
            var events = new Events();
            var file = new FileProperties();
            file.FileConversionProperties.InputFilePath = path;
            file.FileConversionProperties.OriginalFilePath = path;
            parser.PropertiesFactory = new PropertiesFactory();
            parser.Output = events;
            parser.SetFileProperties(file);
            parser.StartOfInput();
            while (parser.ParseNext())
            {
            }
            parser.EndOfInput();
            return (events, file);
        }

        /// <summary>
        /// Passing true allows a non-public constructor. The name is relative to the Native.Xml
        /// namespace, as in "ResX.ResXParser".
        /// </summary>
        static T Create<T>(string name) => (T)Activator.CreateInstance(typeof(XmlParser).Assembly.GetType("Garletor.FileTypeSupport.Native.Xml." + name), true);

        /// <summary>
        /// The texts outside locked content, whitespace between tags left out.
        /// </summary>
        static List<string> Translatable(Events events)
        {
            var texts = new List<string>();
            int locked = 0;
            foreach (var entry in events.Log)
            {
                // A depth counter rather than a flag, so nested locks only end at the matching ».
                // For example, «, «, », "x", » keeps "x" out.
                locked += entry == "«" ? 1 : entry == "»" ? -1 : 0;
                // Trim('"') removes the quotes that Events added. The second Trim only decides
                // whether the text is whitespace; the kept entry still has its inner spaces.
                if (locked == 0 && entry.StartsWith("\"") && entry.Trim('"').Trim().Length > 0)
                {
                    texts.Add(entry.Trim('"'));
                }
            }
            return texts;
        }

        /// <summary>
        /// Each call writes to a new output file and returns its bytes, so a test can inspect the
        /// byte order mark as well as the text. The calls follow the writer's order: file
        /// properties, output properties, StartOfInput, the replay, EndOfInput.
        /// </summary>
        byte[] Write(XmlWriter writer, Events events, FileProperties file, Encoding encoding, Dictionary<string, string> translations, bool segments = false)
        {
            var output = Path.Combine(_folder, Guid.NewGuid().ToString("N") + ".out.xml");
            writer.SetFileProperties(file);
            writer.SetOutputProperties(new OutputProps { OutputFilePath = output, Encoding = new Codepage(encoding) });
            writer.StartOfInput();
            var translating = new TranslatingHandler(writer, translations, segments);
            events.Replay.ForEach(replay => replay(translating));
            writer.EndOfInput();
            return System.IO.File.ReadAllBytes(output);
        }

        /// <summary>
        /// The document has no encoding declaration, yet the UTF-8 output is expected to carry
        /// encoding="utf-8".
        /// </summary>
        const string Document = "<?xml version=\"1.0\"?>\n<doc>\n  <title>Hello</title>\n  <p>Some <b>bold</b> text &amp; more</p>\n</doc>\n";

        [Fact]
        public void TheAnyXmlParserMakesStructureOfElementsAndInlineTagsOfElementsInMixedText()
        {
            var (events, file) = Parse(new XmlAutoImportParser(), File(Document));

            // Elements that hold only elements and whitespace become structure tags. The b inside
            // mixed text becomes an inline start and end pair. The whitespace between elements
            // becomes its own text events, and "&amp;" arrives as "&".
            Assert.Equal("|<doc>|\"\n  \"|<title>|\"Hello\"|</title>|\"\n  \"|<p>|\"Some \"[<b>\"bold\"</b>]\" text & more\"|</p>|\"\n\"|</doc>|", events.ToString());
            Assert.Contains(file.FileConversionProperties.DependencyFiles, dependency => dependency.Id == XmlParser.ORIGINAL_XML_DEPENDENCYFILEID);
        }

        [Fact]
        public void TheWriterPutsTheTranslationsBackEscapedAndWritesWhatTheTargetEncodingLacksAsCharacterReferences()
        {
            var (events, file) = Parse(new XmlAutoImportParser(), File(Document));
            // Keys must match a text event exactly, spaces included. The last value adds &, < and
            // > to escape, plus U+2603, a character outside ISO-8859-1.
            var translations = new Dictionary<string, string> { ["Hello"] = "Hallo", ["Some "] = "Etwas ", ["bold"] = "fett", [" text & more"] = " Text & <mehr> \u2603" };

            var utf8 = Encoding.UTF8.GetString(Write(new XmlWriter(), events, file, Encoding.UTF8, translations));
            // In UTF-8, only &, < and > are escaped, and U+2603 is written as the character
            // itself.
            Assert.Equal("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<doc>\n  <title>Hallo</title>\n  <p>Etwas <b>fett</b> Text &amp; &lt;mehr&gt; \u2603</p>\n</doc>", utf8.TrimEnd());
            var latin1 = Encoding.GetEncoding("iso-8859-1").GetString(Write(new XmlWriter(), events, file, Encoding.GetEncoding("iso-8859-1"), translations));
            // ISO-8859-1 has no U+2603, so the writer falls back to the hexadecimal character
            // reference.
            Assert.Contains("<p>Etwas <b>fett</b> Text &amp; &lt;mehr&gt; &#x2603;</p>", latin1);

            // The file had no byte order mark; the writer adds one when its settings say so.
            var bundle = SettingsUtil.CreateSettingsBundle();
            new XmlWriterSettings { WriteUtf8Bom = "AddIfMissing" }.SaveToSettingsBundle(bundle, Configuration);
            var writer = new XmlWriter();
            writer.InitializeSettings(bundle, Configuration);
            // The first three bytes equal the UTF-8 preamble, EF BB BF.
            Assert.Equal(Encoding.UTF8.GetPreamble(), Write(writer, events, file, Encoding.UTF8, translations).Take(3));
            Assert.NotEqual(Encoding.UTF8.GetPreamble(), Write(new XmlWriter(), events, file, Encoding.UTF8, translations).Take(3));
        }

        [Fact]
        public void ParserRulesMatchElementsOfADefaultNamespaceAndTheResxRulesTranslateOnlyStringValues()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            var settings = new XmlParserSettings();
            // The XPath "//skip" has no prefix, yet the document below declares the default
            // namespace urn:x. The check that only "Yes" stays translatable shows that the rule
            // still matches.
            settings.ParserRules.TranslateRules.Add(new XmlParserTranslateRule("//skip", "no", "yes"));
            settings.SaveToSettingsBundle(bundle, Configuration);
            var parser = new XmlParser();
            parser.InitializeSettings(bundle, Configuration);
            var (events, _) = Parse(parser, File("<doc xmlns=\"urn:x\"><skip>No</skip><p>Yes</p></doc>"));
            Assert.Equal(new[] { "Yes" }, Translatable(events));

            var resx = File(Resx);
            (events, _) = Parse(Create<XmlParser>("ResX.ResXParser"), resx);
            Assert.Equal(new[] { "Hello" }, Translatable(events));
        }

        [Fact]
        public void ARuleWithPredicatesOnTwoStepsMatchesInADocumentWithADefaultNamespace()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            var settings = new XmlParserSettings();
            // Both steps carry an attribute predicate, and the document again uses a default
            // namespace.
            settings.ParserRules.TranslateRules.Add(new XmlParserTranslateRule("//doc[@type='manual']/section[@status='internal-draft-not-for-translation']", "no", "yes"));
            settings.SaveToSettingsBundle(bundle, Configuration);
            var parser = new XmlParser();
            parser.InitializeSettings(bundle, Configuration);
            var path = File("<doc xmlns=\"urn:x\" type=\"manual\"><section status=\"internal-draft-not-for-translation\">No</section><p>Yes</p></doc>");

            // The parse runs on a task with a 60-second wait, so a parser that never returns fails
            // the test instead of hanging the run.
            var parse = System.Threading.Tasks.Task.Run(() => Parse(parser, path));
            Assert.True(parse.Wait(60000), "the parser did not finish");
            Assert.Equal(new[] { "Yes" }, Translatable(parse.Result.events));
        }

        [Fact]
        public void AnEmptyElementsNamespaceDeclarationStaysOnTheSiblingThatDeclaresItToo()
        {
            // Both siblings declare the prefix a. The first is empty and the second has text.
            var (events, _) = Parse(new XmlParser(), File("<doc><a:e xmlns:a=\"urn:a\"/><a:f xmlns:a=\"urn:a\">x</a:f></doc>"));

            // The second sibling's structure tag still carries its own xmlns:a declaration.
            Assert.Contains("|<a:f xmlns:a=\"urn:a\">|", events.ToString());
        }

        [Fact]
        public void HexadecimalAndAstralCharacterReferencesBecomePlaceholders()
        {
            // The text as the pre-tweaker leaves it when numeric references become placeholders: "Caf&#xE9; &#128512;".
            var (events, _) = Parse(new XmlParser(), File("<doc><p>Caf[[SDLENTITYREF[#xE9]]] [[SDLENTITYREF[#128512]]]</p></doc>"));

            // Both the hexadecimal reference and the decimal reference above U+FFFF become
            // placeholders whose content is the character reference, and they split the text
            // around them.
            Assert.Contains("\"Caf\"{&#xE9;}\" \"{&#128512;}", events.ToString());
        }

        [Fact]
        public void AnInlineTagOpenWhereALockEndsIsClosedByItsNameWhenANewlineFollowsTheName()
        {
            var factory = new PropertiesFactory();
            var events = new Events();
            var processor = new LockedContentProcessor { PropertiesFactory = factory, Output = events };
            var bold = factory.CreateStartTagProperties("b");
            // A newline follows the tag name "b", so the name has to be cut at the newline and not
            // at the first space.
            bold.TagContent = "<b\n   class=\"x\">";

            processor.LockedContentStart(factory.CreateLockedContentProperties(LockTypeFlags.Manual));
            processor.InlineStartTag(bold);
            processor.LockedContentEnd();

            // Inside the lock, the open b is closed with "</b>", built from the name alone. After
            // the lock, b is opened again with its full tag content, attributes included.
            Assert.Equal("«[<b\n   class=\"x\"></b>]»[<b\n   class=\"x\">", events.ToString());
        }

        /// <summary>
        /// Holds a resheader, one string entry with a comment, and one binary entry marked by type
        /// and mimetype, to separate what is translatable from what is not.
        /// </summary>
        const string Resx = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><resheader name=\"resmimetype\"><value>text/microsoft-resx</value></resheader>" +
            "<data name=\"Greeting\" xml:space=\"preserve\"><value>Hello</value><comment>Shown first</comment></data>" +
            "<data name=\"Icon\" type=\"System.Drawing.Icon, System.Drawing\" mimetype=\"application/x-microsoft.net.object.bytearray.base64\"><value>AAAB</value></data></root>";

        [Fact]
        public void TheSniffersAcceptTheirOwnFilesOnly()
        {
            var xml = File("<doc><p>x</p></doc>");
            var text = File("just text, no markup");
            var resx = File(Resx);
            // Each sniff gets en-US, the UTF-8 codepage and no reporter.
            bool Sniff(string sniffer, string path) => Create<INativeFileSniffer>(sniffer).Sniff(path, new Language("en-US"), new Codepage(Encoding.UTF8), null, null).IsSupported;

            Assert.True(Sniff("GenericXmlFileSniffer", xml));
            Assert.True(Sniff("GenericXmlFileSniffer", resx));
            // Plain text is rejected. The generic sniffer accepts both the plain XML and the resx
            // file.
            Assert.False(Sniff("GenericXmlFileSniffer", text));
            Assert.True(Sniff("ResX.ResXFileSniffer", resx));
            // The resx sniffer turns down XML that is not resx.
            Assert.False(Sniff("ResX.ResXFileSniffer", xml));
        }

        [Fact]
        public void TheNavigablePreviewIsTheDocumentAsHtmlWithAClickableSpanPerSegment()
        {
            var (events, file) = Parse(new XmlAutoImportParser(), File(Document));
            var output = Path.Combine(_folder, "preview.xml");
            // The preview writer runs with segments on, so each non-whitespace text gets its own
            // segment, p1_1, p1_2 and so on.
            var writer = new Garletor.FileTypeSupport.Native.Xml.Preview.XmlNavigablePreviewWriter();
            // Write leaves its output in its own file, and its bytes are copied to preview.xml for
            // the tweaker to rewrite in place.
            System.IO.File.WriteAllBytes(output, Write(writer, events, file, Encoding.UTF8, new Dictionary<string, string>(), true));

            var tweaker = Create<IFilePostTweaker>("Preview.XmlNavigablePreviewFileTweaker");
            ((ISettingsAware)tweaker).InitializeSettings(SettingsUtil.CreateSettingsBundle(), Configuration);
            tweaker.TweakFilePostWriting(new OutputProps { OutputFilePath = output, Encoding = new Codepage(Encoding.UTF8) });

            var html = System.IO.File.ReadAllText(output);
            // "Hello" is the first non-whitespace text, so it gets segment p1_1 in both the span
            // id and the click handler.
            Assert.Contains("<span id='garletor_span_p1_1'", html);
            Assert.Contains("onclick=\"window.external.SelectSegment('p1_1')\"", html);
            Assert.Contains(">Hello</span>", html);
        }

        /// <summary>
        /// Gives the writer and the tweaker an output path and encoding. Clone is a shallow
        /// MemberwiseClone.
        /// </summary>
        class OutputProps : INativeOutputFileProperties
        {
            public string OutputFilePath { get; set; }
            public Codepage Encoding { get; set; }
            public ContentRestriction ContentRestriction { get; set; }
            public object Clone() => MemberwiseClone();
        }

        /// <summary>
        /// Hands the events on to a writer, the texts translated.
        /// </summary>
        class TranslatingHandler : INativeGenerationContentHandler
        {
            readonly INativeGenerationContentHandler _writer;
            readonly Dictionary<string, string> _translations;
            readonly bool _segments;
            /// <summary>
            /// Incremented before use, so the first segment id is 1.
            /// </summary>
            int _segment;
            public TranslatingHandler(INativeGenerationContentHandler writer, Dictionary<string, string> translations, bool segments) { _writer = writer; _translations = translations; _segments = segments; }
            public void Text(ITextProperties t)
            {
                // With segments, each text that is more than whitespace becomes a segment of paragraph unit "p1".
                bool segment = _segments && t.Text.Trim().Length > 0;
                if (segment)
                {
                    // Each segment gets its own paragraph unit start and end, and all of them
                    // share the id "p1".
                    _writer.ParagraphUnitStart(new ParagraphUnitProperties { ParagraphUnitId = new ParagraphUnitId("p1") });
                    _writer.SegmentStart(new SegmentPairProperties { Id = new SegmentId(++_segment) });
                }
                // A text with no entry in the dictionary is written unchanged. Either way, a new
                // TextProperties is passed on.
                _writer.Text(new TextProperties(_translations.TryGetValue(t.Text, out var translated) ? translated : t.Text));
                if (segment)
                {
                    _writer.SegmentEnd();
                    _writer.ParagraphUnitEnd();
                }
            }
            public void StructureTag(IStructureTagProperties t) => _writer.StructureTag(t);
            public void InlineStartTag(IStartTagProperties t) => _writer.InlineStartTag(t);
            public void InlineEndTag(IEndTagProperties t) => _writer.InlineEndTag(t);
            public void InlinePlaceholderTag(IPlaceholderTagProperties t) => _writer.InlinePlaceholderTag(t);
            public void LockedContentStart(ILockedContentProperties l) => _writer.LockedContentStart(l);
            public void LockedContentEnd() => _writer.LockedContentEnd();
            public void ChangeContext(IContextProperties newContexts) { }
            public void CustomInfo(ICustomInfoProperties info) => _writer.CustomInfo(info);
            public void LocationMark(LocationMarkerId markerId) { }
            public void RevisionStart(IRevisionProperties revisionInfo) { }
            public void RevisionEnd() { }
            public void CommentStart(ICommentProperties commentInfo) { }
            public void CommentEnd() { }
            public void ParagraphComments(ICommentProperties commentInfo) { }
            /// <summary>
            /// Paragraph unit and segment calls coming in from the replay are dropped. The log
            /// never records them, so only the ones built in Text reach the writer.
            /// </summary>
            public void ParagraphUnitStart(IParagraphUnitProperties properties) { }
            public void ParagraphUnitEnd() { }
            public void SegmentStart(ISegmentPairProperties properties) { }
            public void SegmentEnd() { }
        }
    }
}
