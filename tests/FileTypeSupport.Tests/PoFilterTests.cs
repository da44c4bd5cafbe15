/*
 * Tests the PO filter end to end. Sample PO text is written to temp files, sniffed, and parsed
 * into paragraph units through the parser and its embedded content processor. Segment targets are
 * then replaced and the units passed to the PO writer, whose output text is compared with the
 * expected file. File properties carry the sniffer's result and the encoding it detected, and both
 * parser and writer receive these same properties. A last test checks that the preview component
 * marks target segments and renders the entries as HTML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.PO;
using Garletor.FileTypeSupport.Filters.PO.Settings;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;
using Bcm = Garletor.Core.Bcm.BcmModel;

namespace Garletor.FileTypeSupport.Tests
{
    public class PoFilterTests
    {
        /// <summary>
        /// Same reflection pattern as the ODF tests, resolved in the assembly that holds
        /// CommonSettings with the prefix "Garletor.FileTypeSupport.Filters.PO.".
        /// </summary>
        static T Create<T>(string name) => (T)Activator.CreateInstance(typeof(CommonSettings).Assembly.GetType("Garletor.FileTypeSupport.Filters.PO." + name), true);

        class Units : AbstractBilingualContentHandler
        {
            /// <summary>
            /// Keeps every unit in the order the processor hands them on, including structure
            /// units.
            /// </summary>
            public readonly List<IParagraphUnit> All = new List<IParagraphUnit>();
            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit) => All.Add(paragraphUnit);
        }

        class OutputProps : INativeOutputFileProperties
        {
            public string OutputFilePath { get; set; }
            public Codepage Encoding { get; set; }
            public ContentRestriction ContentRestriction { get; set; }
            public object Clone() => MemberwiseClone();
        }

        /// <summary>
        /// Has five entries: a header with a charset, an entry with an extracted comment, a
        /// reference, a context and a %s, a fuzzy c-format entry whose msgid wraps over two lines
        /// with an "Alt" target, a plural entry, and an obsolete #~ entry.
        /// </summary>
        const string Po = "# Translator note\nmsgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=UTF-8\\n\"\n\n" +
                          "#. Shown on the start page\n#: main.c:10\nmsgctxt \"menu\"\nmsgid \"Open %s\"\nmsgstr \"\"\n\n" +
                          "#, fuzzy, c-format\nmsgid \"\"\n\"Line one\\n\"\n\"Line two\"\nmsgstr \"Alt\"\n\n" +
                          "msgid \"One file\"\nmsgid_plural \"%d files\"\nmsgstr[0] \"\"\nmsgstr[1] \"\"\n\n" +
                          "#~ msgid \"Old\"\n#~ msgstr \"Alt\"\n";

        /// <summary>
        /// Builds the sniffer named "Sniffer" and passes null for the language, codepage and the
        /// two remaining arguments.
        /// </summary>
        static SniffInfo Sniff(string path) =>
            new RegExFilterComponentBuilder().BuildFileSniffer("Sniffer").Sniff(path, null, null, null, null);

        /// <summary>
        /// Parses the file as the extractor joins the parser and the embedded content processor.
        /// </summary>
        static List<IParagraphUnit> Parse(DocumentItemFactory factory, IFileProperties file, CommonSettings settings)
        {
            // The settings are saved under "PO" and read back by the parser through
            // InitializeSettings, the same way the other settings tests do it.
            var bundle = SettingsUtil.CreateSettingsBundle();
            settings.SaveToSettingsBundle(bundle, "PO");
            var units = new Units();
            var processor = Create<AbstractBilingualContentProcessor>("EmbeddedContentProcessor");
            processor.ItemFactory = factory;
            processor.Output = units;
            // Units go from the parser to the processor and from the processor to the Units
            // collector.
            var parser = Create<IBilingualParser>("POParser");
            parser.ItemFactory = factory;
            parser.Output = processor;
            parser.DocumentProperties = factory.CreateDocumentProperties();
            ((ISettingsAware)parser).InitializeSettings(bundle, "PO");
            var cycle = (INativeContentCycleAware)parser;
            cycle.SetFileProperties(file);
            cycle.StartOfInput();
            // The first ParseNext already returns false, so the whole file is parsed in one call.
            Assert.False(parser.ParseNext());
            cycle.EndOfInput();
            return units.All;
        }

        static IFileProperties FileOf(DocumentItemFactory factory, string path)
        {
            var file = factory.CreateFileProperties();
            file.FileConversionProperties.InputFilePath = path;
            file.FileConversionProperties.OriginalFilePath = path;
            file.FileConversionProperties.FileSnifferInfo = Sniff(path);
            // DetectedEncoding is a pair: First is the codepage and Second the detection level, as
            // the sniffer test checks.
            file.FileConversionProperties.OriginalEncoding = file.FileConversionProperties.FileSnifferInfo.DetectedEncoding.First;
            return file;
        }

        /// <summary>
        /// Clears the target first so the given items replace, rather than extend, what the parser
        /// put there. Marking it Translated is what makes the writer drop a fuzzy flag.
        /// </summary>
        static void Translate(ISegment segment, params IAbstractMarkupData[] items)
        {
            segment.Clear();
            foreach (var item in items)
            {
                segment.Add(item);
            }
            segment.Properties.ConfirmationLevel = ConfirmationLevel.Translated;
        }

        [Fact]
        public void TheParserMakesAUnitOfEachEntryAndTheWriterPutsTheTranslationsBackIntoTheEntries()
        {
            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            try
            {
                File.WriteAllText(input, Po);
                var factory = new DocumentItemFactory();
                var file = FileOf(factory, input);
                // With SegmentUntranslatedSections false, an entry with an empty msgstr still gets
                // one segment pair, which units[0].SegmentPairs.Single() relies on.
                var all = Parse(factory, file, new CommonSettings { SegmentUntranslatedSections = false });

                // The header and the obsolete entry are structure; a context and comments go with
                // their entry; "\n" is a line break; a fuzzy translation is a draft; "%s" is a tag.
                Assert.Equal(new[] { true, false, false, false, true }, all.Select(unit => unit.IsStructure));
                // Keeps only the three real entries, in file order: the menu entry, the wrapped
                // fuzzy entry and the plural entry.
                var units = all.Where(unit => !unit.IsStructure).ToList();
                // The msgctxt value is the unit's second context.
                Assert.Equal("menu", units[0].Properties.Contexts.Contexts[1].Description);
                // A "#." comment becomes a comment with the author "Extracted".
                Assert.Equal("Extracted: Shown on the start page", units[0].Properties.Comments.Comments.Select(comment => comment.Author + ": " + comment.Text).Single());
                var placeholder = units[0].Source.AllSubItems.OfType<IPlaceholderTag>().Single();
                Assert.Equal("%s", placeholder.Properties.TagContent);
                var pair = units[1].SegmentPairs.Single();
                Assert.Equal("Line one\nLine two", pair.Source.ToString());
                Assert.Equal("Alt", pair.Target.ToString());
                Assert.Equal(ConfirmationLevel.Draft, pair.Properties.ConfirmationLevel);
                Assert.Equal("One file", units[2].SegmentPairs.First().Source.ToString());
                // A plural entry gives two segment pairs, one for msgid and one for msgid_plural;
                // %d in the second is a placeholder.
                Assert.Equal("%d", units[2].SegmentPairs.Last().Source.OfType<IPlaceholderTag>().Single().Properties.TagContent);

                // The placeholder is cloned, so the source keeps its own tag while the target gets
                // a copy.
                Translate(units[0].SegmentPairs.Single().Target, factory.CreateText(factory.PropertiesFactory.CreateTextProperties("Ouvrir ")), (IAbstractMarkupData)placeholder.Clone());
                Translate(pair.Target, factory.CreateText(factory.PropertiesFactory.CreateTextProperties("Ligne un\nLigne deux")));
                var forms = new[] { "Un fichier", "%d fichiers" };
                var plural = units[2].SegmentPairs.ToList();
                // Pair i receives forms[i] and is written to msgstr[i], so "Un fichier" lands in
                // msgstr[0] and "%d fichiers" in msgstr[1].
                for (var i = 0; i < 2; i++)
                {
                    Translate(plural[i].Target, factory.CreateText(factory.PropertiesFactory.CreateTextProperties(forms[i])));
                }

                var writer = Create<IBilingualWriter>("Writer.POWriter");
                // A default Codepage is given here; the assertions below show the output has no
                // byte order mark.
                writer.SetOutputProperties(new OutputProps { OutputFilePath = output, Encoding = new Codepage(), ContentRestriction = ContentRestriction.Bilingual });
                writer.Initialize(factory.CreateDocumentProperties());
                writer.SetFileProperties(file);
                // Every unit is written, including the header and obsolete structure units, which
                // come out unchanged.
                all.ForEach(writer.ProcessParagraphUnit);
                writer.FileComplete();

                // A confirmed translation loses the fuzzy flag and keeps the others; a wrapped
                // msgid gets a wrapped msgstr; no byte order mark, as the source had none.
                Assert.Equal(Po.Replace("msgstr \"\"\n\n#, fuzzy, c-format", "msgstr \"Ouvrir %s\"\n\n#, c-format")
                        .Replace("msgstr \"Alt\"\n\nmsgid", "msgstr \"\"\n\"Ligne un\\n\"\n\"Ligne deux\"\n\nmsgid")
                        .Replace("msgstr[0] \"\"\nmsgstr[1] \"\"", "msgstr[0] \"Un fichier\"\nmsgstr[1] \"%d fichiers\""),
                    File.ReadAllText(output));
                // 0xEF is the first byte of the UTF-8 byte order mark.
                Assert.NotEqual(0xEF, File.ReadAllBytes(output)[0]);
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        [Fact]
        public void AnUntranslatedEntryIsLeftToTheSegmentationUnlessTheSettingsSayOtherwise()
        {
            var input = Path.GetTempFileName();
            try
            {
                // The first entry is untranslated and holds two sentences; the second already has
                // "Oui".
                File.WriteAllText(input, "msgid \"Hello. Bye.\"\nmsgstr \"\"\n\nmsgid \"Yes\"\nmsgstr \"Oui\"\n");
                var factory = new DocumentItemFactory();
                // Default CommonSettings leave the untranslated entry unsegmented (no pairs),
                // while the translated entry gets one pair marked Translated.
                var units = Parse(factory, FileOf(factory, input), new CommonSettings());
                Assert.Empty(units[0].SegmentPairs);
                Assert.Equal("Hello. Bye.", units[0].Source.ToString());
                Assert.Equal(ConfirmationLevel.Translated, units[1].SegmentPairs.Single().Properties.ConfirmationLevel);
            }
            finally
            {
                File.Delete(input);
            }
        }

        [Fact]
        public void TheParserReadsTheFileInTheHeadersEncodingAndTheWriterDeclaresTheEncodingItWrites()
        {
            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            try
            {
                // Code page 28591 is ISO-8859-1, matching the charset the header declares.
                var latin1 = Encoding.GetEncoding(28591);
                // The file is written in that encoding, so "é" is one byte. The msgid holds an
                // escaped backslash before "n" and escaped quotes.
                File.WriteAllText(input, "msgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=ISO-8859-1\\n\"\n\nmsgid \"Caf\u00e9 \\\\n \\\"x\\\"\"\nmsgstr \"\"\n", latin1);
                var factory = new DocumentItemFactory();
                var file = FileOf(factory, input);
                var units = Parse(factory, file, new CommonSettings { SegmentUntranslatedSections = false });

                // An escaped backslash before "n" is no line break; escapes other than "\n" stay.
                var pair = units[1].SegmentPairs.Single();
                Assert.Equal("Caf\u00e9 \\\\n \\\"x\\\"", pair.Source.ToString());

                Translate(pair.Target, factory.CreateText(factory.PropertiesFactory.CreateTextProperties("\u00c9t\u00e9")));
                var writer = Create<IBilingualWriter>("Writer.POWriter");
                // The writer is asked for UTF-8, so the expected header's charset becomes utf-8
                // and "Été" is written in UTF-8.
                writer.SetOutputProperties(new OutputProps { OutputFilePath = output, Encoding = new Codepage(Encoding.UTF8), ContentRestriction = ContentRestriction.Bilingual });
                writer.Initialize(factory.CreateDocumentProperties());
                writer.SetFileProperties(file);
                units.ForEach(writer.ProcessParagraphUnit);
                writer.FileComplete();

                Assert.Equal("msgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=utf-8\\n\"\n\nmsgid \"Caf\u00e9 \\\\n \\\"x\\\"\"\nmsgstr \"\u00c9t\u00e9\"\n",
                    File.ReadAllText(output, Encoding.UTF8));
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        [Fact]
        public void TheSnifferTakesAFileThatStartsAsPoAndItsEncodingFromTheHeader()
        {
            var path = Path.GetTempFileName();
            try
            {
                // Leading blank lines and a CRLF ending still pass. The header's charset gives
                // code page 28591 with the detection level Certain.
                File.WriteAllText(path, "\n\nmsgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=ISO-8859-1\\n\"\r\n", Encoding.ASCII);
                var info = Sniff(path);
                Assert.True(info.IsSupported);
                Assert.Equal(28591, info.DetectedEncoding.First.Encoding.CodePage);
                Assert.Equal(DetectionLevel.Certain, info.DetectedEncoding.Second);
                // The ASCII file has no byte order mark, so the metadata value is "false".
                Assert.Equal("false", info.GetMetaData("hasUTF8BOM"));

                // A "key=value" line before the first msgid makes the file unsupported.
                File.WriteAllText(path, "   \nkey=value\nmsgid \"a\"\n");
                Assert.False(Sniff(path).IsSupported);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ThePreviewMarksTheSegmentsAndShowsTheEntriesWithTheTranslationsAsSigElements()
        {
            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            try
            {
                // Builds a one-unit document whose source and target segments share the number
                // "1". The target segment's Id "7" is what the preview's sig element carries.
                var source = new Bcm.Paragraph();
                var sourceSegment = new Bcm.Segment("1");
                sourceSegment.Add(new Bcm.TextMarkup("Open"));
                source.Add(sourceSegment);
                var target = new Bcm.Paragraph();
                var targetSegment = new Bcm.Segment("1") { Id = "7" };
                targetSegment.Add(new Bcm.TextMarkup("<Ouvrir>"));
                target.Add(targetSegment);
                var bcmFile = new Bcm.File("f1");
                bcmFile.ParagraphUnits.Add(new Bcm.ParagraphUnit("u1", source, target));
                var preview = new POPreviewTransformationComponent();
                // Annotate rewrites the target segment's text, which is read back below as the
                // marked translation.
                preview.Annotate(new Bcm.Document("doc", "en-US", "fr-FR", new[] { bcmFile }));

                // The generator writes the marked translation into the entry; the preview turns it
                // into HTML.
                var marked = ((Bcm.TextMarkup)targetSegment.Children.Single()).Text;
                // The entry is written with the marked translation as its msgstr, as a generated
                // target file would hold it.
                File.WriteAllText(input, "#: a.c:1\nmsgid \"Open\"\nmsgstr \"" + marked + "\"\n");
                preview.Transform(input, output);

                var html = File.ReadAllText(output);
                Assert.Contains("<div class=\"structure\">#: a.c:1</div>", html);
                Assert.Contains("<span class=\"highlight\">msgid</span> ", html);
                // The translation's quotes are highlighted, and its angle brackets come out as
                // HTML entities inside the sig element with id 7.
                Assert.Contains("<sig id=\"7\"><span class=\"highlight\">&quot;</span><span>&lt;Ouvrir&gt;</span><span class=\"highlight\">&quot;</span></sig>", html);
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }
    }
}
