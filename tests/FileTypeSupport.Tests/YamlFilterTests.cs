/*
 * Runs the YAML filter's parser, writer, sniffer and HTML preview on small temporary files. The
 * parser, writer and sniffer are built by name through Create<T>. Parsed paragraph units are
 * collected by Units and fed to the writer with added targets, so extraction and write-back are
 * tested as one round trip. Parse and NewFile wrap the setup that the parser needs, in the order
 * it needs it. Every temporary file is deleted in a finally block, so it is removed even when an
 * assertion fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Yaml.Preview;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class YamlFilterTests
    {
        /// <summary>
        /// Used only to reach the filter's assembly; any type from that assembly would do.
        /// </summary>
        static readonly Type AnyYamlType = typeof(ParserSettings);

        /// <summary>
        /// The full type name is the prefix plus the given name, for example
        /// Garletor.FileTypeSupport.Filters.Yaml.YamlParser. Passing true lets Activator use a
        /// non-public parameterless constructor, and a wrong name makes GetType return null, so
        /// CreateInstance throws.
        /// </summary>
        static T Create<T>(string name) => (T)Activator.CreateInstance(AnyYamlType.Assembly.GetType("Garletor.FileTypeSupport.Filters.Yaml." + name), true);

        /// <summary>
        /// Records each paragraph unit in the order the parser sends it; other callbacks keep the
        /// base behaviour.
        /// </summary>
        class Units : AbstractBilingualContentHandler
        {
            public readonly List<IParagraphUnit> All = new List<IParagraphUnit>();
            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit) => All.Add(paragraphUnit);
        }

        /// <summary>
        /// Keeps only the message text of both overloads, so a test can count how many problems
        /// were reported.
        /// </summary>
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
            /// MemberwiseClone gives a shallow copy, which is enough for these three properties.
            /// </summary>
            public object Clone() => MemberwiseClone();
        }

        [Fact]
        public void TheParserExtractsEachTextValueAndTheWriterPutsTheTranslationsInTheirPlace()
        {
            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            try
            {
                // Three text values and one number; only the three texts are expected as units, so
                // "count: 3" must be left out and written back unchanged.
                File.WriteAllText(input, "title: Hello world\nitems:\n  - First item\n  - Second item\ncount: 3\n");
                var factory = new DocumentItemFactory();
                var bundle = SettingsUtil.CreateSettingsBundle();
                var file = factory.CreateFileProperties();
                file.FileConversionProperties.InputFilePath = input;
                file.FileConversionProperties.OriginalFilePath = input;

                var units = new Units();
                var parser = Create<IBilingualParser>("YamlParser");
                parser.ItemFactory = factory;
                parser.Output = units;
                parser.DocumentProperties = factory.CreateDocumentProperties();
                ((ISettingsAware)parser).InitializeSettings(bundle, "Yaml");
                // The parser also implements the content cycle, and the calls follow its order:
                // file properties, start of input, parsing, end of input.
                var cycle = (INativeContentCycleAware)parser;
                cycle.SetFileProperties(file);
                cycle.StartOfInput();
                // The whole file is consumed by a single call, so ParseNext reports that nothing
                // is left.
                Assert.False(parser.ParseNext());
                cycle.EndOfInput();

                Assert.Equal(new[] { "Hello world", "First item", "Second item" }, units.All.Select(unit => unit.Source.ToString()));
                // Each unit carries one context describing its location, with zero-based list
                // indexes, so the second list item is $.items[1].
                Assert.Equal("Path: $.items[1]", units.All[2].Properties.Contexts.Contexts.Single().Description);

                var writer = Create<IBilingualWriter>("YamlWriter");
                // The writer gets its output path, document properties and file properties before
                // any unit reaches it.
                writer.SetOutputProperties(new OutputProps { OutputFilePath = output });
                writer.Initialize(factory.CreateDocumentProperties());
                writer.SetFileProperties(file);
                foreach (var unit in units.All)
                {
                    // Each target is the source plus " (fr)", so the expected output shows every
                    // value replaced in its own place.
                    unit.Target.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties(unit.Source + " (fr)")));
                    writer.ProcessParagraphUnit(unit);
                }
                writer.FileComplete();

                // Line endings are turned into "\n" first, so the comparison holds whether the
                // writer emits "\r\n" or "\n".
                Assert.Equal("title: Hello world (fr)\nitems:\n  - First item (fr)\n  - Second item (fr)\ncount: 3\n", File.ReadAllText(output).Replace("\r\n", "\n"));
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        [Fact]
        public void AFileWithAStrayClosingBracketIsReportedWithTheParsersMessage()
        {
            var input = Path.GetTempFileName();
            try
            {
                File.WriteAllText(input, "]\ntitle: Hello\n");
                var factory = new DocumentItemFactory();
                var file = factory.CreateFileProperties();
                file.FileConversionProperties.InputFilePath = input;
                file.FileConversionProperties.OriginalFilePath = input;
                var parser = Create<IBilingualParser>("YamlParser");
                parser.ItemFactory = factory;
                parser.Output = new Units();
                parser.DocumentProperties = factory.CreateDocumentProperties();
                ((ISettingsAware)parser).InitializeSettings(SettingsUtil.CreateSettingsBundle(), "Yaml");
                var cycle = (INativeContentCycleAware)parser;
                cycle.SetFileProperties(file);
                cycle.StartOfInput();

                // The parser throws instead of reporting, and the exception carries the underlying
                // parser's message with its position.
                var error = Assert.Throws<Framework.FileTypeSupportException>(() => parser.ParseNext());
                Assert.Contains("Unexpected token at Line: 1, Col: 1", error.Message);
            }
            finally
            {
                File.Delete(input);
            }
        }

        [Fact]
        public void ThePreviewShowsTheFileAsHtmlWithKeysAndCommentsMarkedAndTextEscaped()
        {
            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            try
            {
                // A comment line and a value with HTML's special characters, to check both marking
                // and escaping.
                File.WriteAllText(input, "# note\ntitle: <b>Tom & Jerry</b>\n");
                new HtmlPreviewTransformer().Transform(input, output);
                var html = File.ReadAllText(output);
                Assert.StartsWith("<!DOCTYPE html>", html);
                Assert.Contains("<body><span class=\"comment\"># note</span>", html);
                // Keys and comments are wrapped in classed spans, while <, > and & in the value
                // are written as entities.
                Assert.Contains("<span class=\"key\">title</span>: &lt;b&gt;Tom &amp; Jerry&lt;/b&gt;", html);
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        [Fact]
        public void TheSnifferAcceptsYamlAndReportsAFileThatDoesNotScan()
        {
            var path = Path.GetTempFileName();
            try
            {
                var sniffer = Create<INativeFileSniffer>("YamlSniffer");
                var reporter = new Reporter();
                File.WriteAllText(path, "a: 1\nb: [x, y]\n");
                // Only the path and the reporter are supplied; the other arguments are passed as
                // null.
                var info = sniffer.Sniff(path, null, null, reporter, null);
                Assert.True(info.IsSupported);
                // The file was written with "\n" line breaks, and File.WriteAllText's default
                // UTF-8 encoding writes no byte order mark, hence "\n" and "False".
                Assert.Equal("\n", info.GetMetaData("LineBreakType"));
                Assert.Equal("False", info.GetMetaData("HasUtf8Bom"));

                File.WriteAllText(path, "a: 'unclosed\n");
                Assert.False(sniffer.Sniff(path, null, null, reporter, null).IsSupported);
                // The same reporter served both calls, so exactly one message means the valid file
                // reported nothing and the unclosed quote reported once.
                Assert.Single(reporter.Messages);
            }
            finally
            {
                File.Delete(path);
            }
        }

        static IFileProperties NewFile(DocumentItemFactory factory, string input)
        {
            var file = factory.CreateFileProperties();
            file.FileConversionProperties.InputFilePath = input;
            file.FileConversionProperties.OriginalFilePath = input;
            return file;
        }

        /// <summary>
        /// The optional hook runs before InitializeSettings, so event handlers are attached before
        /// parsing starts. The result of ParseNext is ignored and only the collected units are
        /// returned.
        /// </summary>
        static List<IParagraphUnit> Parse(DocumentItemFactory factory, IFileProperties file, ISettingsBundle bundle, Action<IBilingualParser> hook = null)
        {
            var units = new Units();
            var parser = Create<IBilingualParser>("YamlParser");
            parser.ItemFactory = factory;
            parser.Output = units;
            parser.DocumentProperties = factory.CreateDocumentProperties();
            hook?.Invoke(parser);
            ((ISettingsAware)parser).InitializeSettings(bundle, "Yaml");
            var cycle = (INativeContentCycleAware)parser;
            cycle.SetFileProperties(file);
            cycle.StartOfInput();
            parser.ParseNext();
            cycle.EndOfInput();
            return units.All;
        }

        [Fact]
        public void ATranslationEndingInAColonOrStartingWithAHashIsWrittenQuotedSoTheFileStaysYaml()
        {
            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            try
            {
                File.WriteAllText(input, "label: Name\ntitle: First choice\n");
                var factory = new DocumentItemFactory();
                var file = NewFile(factory, input);
                var units = Parse(factory, file, SettingsUtil.CreateSettingsBundle());

                var writer = Create<IBilingualWriter>("YamlWriter");
                writer.SetOutputProperties(new OutputProps { OutputFilePath = output });
                writer.Initialize(factory.CreateDocumentProperties());
                writer.SetFileProperties(file);
                // One value ends in a colon and the other starts with "#", and unquoted these
                // would be read as YAML syntax; the loop pairs translations with units by
                // position, so it needs exactly these two units in order.
                var translations = new[] { "Nom :", "#1 choix" };
                for (var i = 0; i < units.Count; i++)
                {
                    units[i].Target.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties(translations[i])));
                    writer.ProcessParagraphUnit(units[i]);
                }
                writer.FileComplete();

                Assert.Equal("label: \"Nom :\"\ntitle: \"#1 choix\"\n", File.ReadAllText(output).Replace("\r\n", "\n"));
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        [Fact]
        public void ALiteralBlockForAnEmbeddedProcessorReachesItWithItsText()
        {
            var input = Path.GetTempFileName();
            try
            {
                File.WriteAllText(input, "body: |\n  <p>Hi</p>\n");
                var bundle = SettingsUtil.CreateSettingsBundle();
                // With embedded processing on and "Html 5" named for literal and folded scalars,
                // the block after "body: |" is handed on as sub-content.
                new EmbeddedContentSettings { EnableEmbeddedContentProcessing = true, FileTypeIdForLiteralAndFoldedScalars = "Html 5" }
                    .SaveToSettingsBundle(bundle, "Yaml");
                var published = new List<string>();
                var factory = new DocumentItemFactory();
                // The parser is typed as IBilingualParser, so its ProcessSubContent event is
                // reached by reflection. The handler records the file type id together with the
                // text read from the sub-content stream.
                Parse(factory, NewFile(factory, input), bundle, parser => parser.GetType().GetEvent("ProcessSubContent").AddEventHandler(parser,
                    new EventHandler<ProcessSubContentEventArgs>((sender, e) => published.Add(e.FileTypeDefinitionId + ": " + new StreamReader(e.SubContentStream).ReadToEnd()))));

                // The literal block keeps its final newline, as YAML's default clip chomping
                // requires.
                Assert.Equal(new[] { "Html 5: <p>Hi</p>\n" }, published);
            }
            finally
            {
                File.Delete(input);
            }
        }

        [Fact]
        public void AKeyAfterAnIndentlessListThatEndsItsMappingGetsItsOwnPath()
        {
            var input = Path.GetTempFileName();
            try
            {
                // The list items sit at the same indent as "items:", and "title" at column 0
                // closes the "menu" mapping, so its path must be $.title and not $.menu.title.
                File.WriteAllText(input, "menu:\n  items:\n  - Open\n  - Save\ntitle: Editor\n");
                var factory = new DocumentItemFactory();
                var units = Parse(factory, NewFile(factory, input), SettingsUtil.CreateSettingsBundle());

                Assert.Equal(new[] { "Path: $.menu.items[0]", "Path: $.menu.items[1]", "Path: $.title" },
                    units.Select(unit => unit.Properties.Contexts.Contexts.Single().Description));
            }
            finally
            {
                File.Delete(input);
            }
        }

        [Fact]
        public void InRulesModeEachListItemGetsTheSidOfItsOwnSiblingKey()
        {
            var input = Path.GetTempFileName();
            try
            {
                File.WriteAllText(input, "items:\n  - id: greeting\n    text: Hello world\n  - id: farewell\n    text: Goodbye world\n");
                var bundle = SettingsUtil.CreateSettingsBundle();
                new ParserSettings
                {
                    // In rules mode, only values matching a rule are extracted; [*] matches every
                    // list item, and SidSiblingName takes the "id" key next to each "text" value.
                    ExtractionMode = ParserExtractionMode.SpecifyRules,
                    Rules = new List<ParserRule> { new ParserRule { Path = "$.items[*].text", SidSiblingName = "id" } }
                }.SaveToSettingsBundle(bundle, "Yaml");
                var factory = new DocumentItemFactory();
                var units = Parse(factory, NewFile(factory, input), bundle);

                Assert.Equal(new[] { "Hello world: greeting", "Goodbye world: farewell" },
                    units.Select(unit => unit.Source + ": " + unit.Properties.Contexts.Contexts.Single().GetMetaData("GARLETOR:SpiceId")));
            }
            finally
            {
                File.Delete(input);
            }
        }
    }
}
