/*
 * Tests the JSON filter. A parser-and-writer round trip covers paths, escapes, the byte order mark
 * and embedded HTML handed out as sub-content. Further tests cover the sniffer's encoding and
 * failure reports, the options page and the HTML preview. Internal types are created by reflection
 * through `Create`. The small nested classes collect what the components emit, or supply the
 * output properties the writer needs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Json.Preview;
using Garletor.FileTypeSupport.Filters.Json.Settings;
using Garletor.FileTypeSupport.Filters.Json.WinUI.Parser;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class JsonFilterTests
    {
        /// <summary>
        /// Same lookup as in the HTML tests, but in the assembly that holds `ParserSettings` and
        /// under the JSON filter's namespace. Non-public constructors are allowed.
        /// </summary>
        static T Create<T>(string name) => (T)Activator.CreateInstance(typeof(ParserSettings).Assembly.GetType("Garletor.FileTypeSupport.Filters.Json." + name), true);

        class Units : AbstractBilingualContentHandler
        {
            /// <summary>
            /// Every paragraph unit is kept, structure units included. The test later filters those
            /// out for its checks but feeds all of them to the writer.
            /// </summary>
            public readonly List<IParagraphUnit> All = new List<IParagraphUnit>();
            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit) => All.Add(paragraphUnit);
        }

        class Reporter : INativeTextLocationMessageReporter
        {
            public readonly List<string> Messages = new List<string>();
            public void ReportMessage(object source, string sourceName, ErrorLevel level, string message, string locationDescription) => Messages.Add(message);
            public void ReportMessage(object source, string origin, ErrorLevel level, string message, NativeTextLocation fromLocation, NativeTextLocation uptoLocation) => Messages.Add(message);
        }

        class OutputProps : INativeOutputFileProperties
        {
            public string OutputFilePath { get; set; }
            public Codepage Encoding { get; set; }
            public ContentRestriction ContentRestriction { get; set; }
            /// <summary>
            /// `MemberwiseClone` gives a shallow copy of the three properties.
            /// </summary>
            public object Clone() => MemberwiseClone();
        }

        [Fact]
        public void TheParserExtractsEachTextValueAndTheWriterPutsTheTranslationsAndEmbeddedContentAtTheirPaths()
        {
            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            try
            {
                // A BOM in the source stays in the target; a date stays the text it is; a name with
                // '$' is escaped in the path; a backspace becomes a tag and comes back as itself.
                File.WriteAllText(input, "{\"title\": \"Hello\", \"items\": [\"One\", \"Two\\bThree\"], \"count\": 3, " +
                    "\"created\": \"2020-01-01T00:00:00Z\", \"price$\": \"Ten\", \"html\": \"<p>Hi</p>\"}", new UTF8Encoding(true));
                var factory = new DocumentItemFactory();
                var bundle = SettingsUtil.CreateSettingsBundle();
                // `^html$` is a regular expression matching only the "html" path. That value is
                // expected as sub-content for the "Html 5" type, not as a text unit.
                new EmbeddedContentSettings { EnableEmbeddedContent = true, EmbeddedContentPathPattern = "^html$", EmbeddedContentFileTypeId = "Html 5" }
                    .SaveToSettingsBundle(bundle, "Json");
                var file = factory.CreateFileProperties();
                file.FileConversionProperties.InputFilePath = input;
                file.FileConversionProperties.OriginalFilePath = input;

                var units = new Units();
                var subContent = new List<ProcessSubContentEventArgs>();
                var parser = Create<IBilingualParser>("JsonParser");
                parser.ItemFactory = factory;
                parser.Output = units;
                parser.DocumentProperties = factory.CreateDocumentProperties();
                ((ISubContentPublisher)parser).ProcessSubContent += (sender, e) => subContent.Add(e);
                ((ISettingsAware)parser).InitializeSettings(bundle, "Json");
                var cycle = (INativeContentCycleAware)parser;
                cycle.SetFileProperties(file);
                cycle.StartOfInput();
                // `ParseNext` returning false means the whole file was handled in a single call.
                Assert.False(parser.ParseNext());
                cycle.EndOfInput();

                var textUnits = units.All.Where(unit => !unit.IsStructure).ToList();
                // "count" is a number and yields no text unit. "html" became sub-content. The '$'
                // in "price$" is expected to force the bracketed, quoted form of the path.
                Assert.Equal(new[] { "title", "items[0]", "items[1]", "created", "['price$']" },
                    textUnits.Select(unit => unit.Properties.Contexts.Contexts[0].DisplayName));
                // The date-like string stays as written, not converted or reformatted.
                Assert.Equal("2020-01-01T00:00:00Z", textUnits[3].Source.ToString());
                // `textUnits[2]` is "items[1]". Its second item stands for the backspace between
                // "Two" and "Three".
                Assert.IsAssignableFrom<IPlaceholderTag>(textUnits[2].Source[1]);
                Assert.Equal("Html 5", subContent.Single().FileTypeDefinitionId);
                Assert.Equal("<p>Hi</p>", new StreamReader(subContent.Single().SubContentStream).ReadToEnd());

                var writer = Create<IBilingualWriter>("JsonWriter");
                writer.SetOutputProperties(new OutputProps { OutputFilePath = output, ContentRestriction = ContentRestriction.Target });
                writer.Initialize(factory.CreateDocumentProperties());
                writer.SetFileProperties(file);
                // Every unit, structure ones included, goes to the writer with its target equal to
                // a clone of each source item plus the text " fr". Cloning keeps source and target
                // from sharing item objects.
                foreach (var unit in units.All)
                {
                    foreach (var item in unit.Source)
                    {
                        unit.Target.Add((IAbstractMarkupData)item.Clone());
                    }
                    unit.Target.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties(" fr")));
                    writer.ProcessParagraphUnit(unit);
                }
                ((ISubContentAware)writer).AddSubContent(new MemoryStream(Encoding.UTF8.GetBytes("<p>Salut</p>")));
                writer.FileComplete();

                var written = File.ReadAllBytes(output);
                // `Take(3)` checks the UTF-8 byte order mark at the start of the written file.
                Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, written.Take(3));
                // The expected output uses two-space indentation, restores the backspace as `\b`,
                // and leaves "count" untouched. Line endings are normalized, so the comparison
                // does not depend on the writer's newline.
                Assert.Equal("{\n  \"title\": \"Hello fr\",\n  \"items\": [\n    \"One fr\",\n    \"Two\\bThree fr\"\n  ],\n  \"count\": 3,\n" +
                    "  \"created\": \"2020-01-01T00:00:00Z fr\",\n  \"price$\": \"Ten fr\",\n  \"html\": \"<p>Salut</p>\"\n}",
                    Encoding.UTF8.GetString(written, 3, written.Length - 3).Replace("\r\n", "\n"));
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        [Fact]
        public void TheSnifferTakesTheEncodingFromTheByteOrderMarkAndReportsAnEmptyOrBrokenFile()
        {
            var path = Path.GetTempFileName();
            try
            {
                // The sniffer is built through the file type's component builder under the id
                // "Sniffer", not created directly.
                var sniffer = Create<IFileTypeComponentBuilder>("JsonFileTypeComponentBuilder").BuildFileSniffer("Sniffer");
                var reporter = new Reporter();

                // FF FE 00 00 is UTF-32 LE, not UTF-16 LE followed by a NUL.
                File.WriteAllText(path, "[\"a\"]", new UTF32Encoding(false, true));
                var info = sniffer.Sniff(path, null, null, reporter, null);
                Assert.True(info.IsSupported);
                Assert.Equal(12000, info.DetectedEncoding.First.Encoding.CodePage);
                Assert.Equal(DetectionLevel.Certain, info.DetectedEncoding.Second);

                // A file of spaces only counts as empty. The cut-off object is refused as broken.
                File.WriteAllText(path, "   ");
                Assert.False(sniffer.Sniff(path, null, null, reporter, null).IsSupported);
                File.WriteAllText(path, "{\"a\": ");
                Assert.False(sniffer.Sniff(path, null, null, reporter, null).IsSupported);
                // Each of the two refused files adds one message to the shared reporter. The
                // successful sniff added none, since the count is exactly 2.
                Assert.Equal(2, reporter.Messages.Count);
                Assert.Equal("Source File is Empty", reporter.Messages[0]);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TheSettingsPageShowsTheSettingsOfTheBundleAndSavesWhatIsChosen()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            new WriterSettings { BomHandling = UtfBomHandling.RemoveIfPresent }.SaveToSettingsBundle(bundle, "Json");
            using (var page = new JsonParserOptionsPage { DataSource = bundle, FileTypeConfigurationId = "Json" })
            {
                // The page is activated before its combos are read.
                page.OnActivate();
                // The test expects the page's direct `ComboBox` children in this order: structure
                // information first, byte order mark handling second.
                var combos = page.Control.Controls.OfType<ComboBox>().ToList();
                // Only writer settings were saved, so the first combo shows the parser setting's
                // default, `JsonPath`.
                Assert.Equal(StructureInfoType.JsonPath, combos[0].SelectedItem);
                Assert.Equal(UtfBomHandling.RemoveIfPresent, combos[1].SelectedItem);

                combos[0].SelectedItem = StructureInfoType.PropertyName;
                combos[1].SelectedItem = UtfBomHandling.AddIfNotPresent;
                // One `Save` is expected to write both the parser and the writer setting under the
                // same configuration id. Both are read back below.
                page.Save();
            }

            var parserSettings = new ParserSettings();
            parserSettings.PopulateFromSettingsBundle(bundle, "Json");
            var writerSettings = new WriterSettings();
            writerSettings.PopulateFromSettingsBundle(bundle, "Json");
            Assert.Equal(StructureInfoType.PropertyName, parserSettings.DocumentStructureInformation);
            Assert.Equal(UtfBomHandling.AddIfNotPresent, writerSettings.BomHandling);
        }

        [Fact]
        public void ThePreviewEscapesTheTextAndTurnsSegmentMarkersIntoSigElements()
        {
            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            try
            {
                var transcoder = new AnnotationTranscoder();
                // Markup and "&" sit inside a JSON string, with encoded markers around "Hi" whose
                // middle part is 7.
                File.WriteAllText(input, "{\"a\": \"<b>&" + transcoder.Encode("GARLETOR/7/GARLETOR") + "Hi" + transcoder.Encode("GARLETOR/-/7/GARLETOR") + "\"}");
                new HtmlPreviewTransformationComponent().Transform(input, output);
                // The whole JSON text is HTML-escaped, quotes included. The markers become a `sig`
                // element with an `id` attribute, where the HTML preview test expects a `name`
                // attribute.
                Assert.Contains("{&quot;a&quot;: &quot;&lt;b&gt;&amp;<sig id=\"7\">Hi</sig>&quot;}", File.ReadAllText(output));
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }
    }
}
