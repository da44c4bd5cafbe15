/*
 * Tests the XLIFF-family file types from end to end. Most tests write a small file and check which
 * file type is offered. They read the file into paragraph units through FilterRoundTrip and check
 * sources, targets and confirmation levels. They then write it back, with each target replaced by
 * the upper-cased source, and look for the result in the written XML. Other tests drive the
 * alternative-translation preview parser and the HtmlGenerator page writer directly. Two tests
 * save whitespace settings into the manager's settings bundle before reading.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Tests;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Helpers;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.PreviewParser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;
using Xunit;

namespace Garletor.FileTypeSupport.XmlFilters.Tests
{
    public class XliffFilterTests
    {
        [Fact]
        public void AnXliffFileIsOfferedToTheXliffTypeItsTargetsComeInAsTranslationsAndTranslatedSegmentsGoBackIntoTheirTransUnits()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("app.xlf");
                // Unit 1 has a translated target with a g tag. Unit 2 has no target, only a
                // seg-source with one mrk whose mid is 1.
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                    "<xliff version=\"1.2\" xmlns=\"urn:oasis:names:tc:xliff:document:1.2\">\n" +
                    "  <file original=\"app.properties\" source-language=\"en-US\" target-language=\"de-DE\" datatype=\"plaintext\"><body>\n" +
                    "    <trans-unit id=\"1\"><source>Hello <g id=\"b\">world</g>!</source><target state=\"translated\">Hallo <g id=\"b\">Welt</g>!</target></trans-unit>\n" +
                    "    <trans-unit id=\"2\"><source>Save the file</source><seg-source><mrk mtype=\"seg\" mid=\"1\">Save the file</mrk></seg-source></trans-unit>\n" +
                    "  </body></file>\n</xliff>", new UTF8Encoding(false));

                // The offered type is named by the file type's name and version string.
                Assert.Equal("XLIFF 1.1-1.2 v 2.0.0.0", roundTrip.OfferedFileType(file));

                var pairs = roundTrip.ToBilingual(file, file + ".sdlxliff").SelectMany(unit => unit.SegmentPairs).ToList();
                Assert.Equal(new[] { "Hello <g id=\"b\">world</g>!", "Save the file" }, pairs.Select(pair => pair.Source.ToString()));
                Assert.Equal("Hallo <g id=\"b\">Welt</g>!", pairs[0].Target.ToString());
                Assert.Equal(ConfirmationLevel.Translated, pairs[0].Properties.ConfirmationLevel);
                // A unit with no target element comes in with an empty target.
                Assert.Equal("", pairs[1].Target.ToString());

                // Translations are the upper-cased source text. The g tag is kept as a tag, so
                // only its text changes case.
                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de")));
                var xliff = File.ReadAllText(written);
                Assert.Contains("<source>Hello <g id=\"b\">world</g>!</source><target state=\"translated\">HELLO <g id=\"b\">WORLD</g>!</target>", xliff);
                // Unit 2, which had only a seg-source, gains a target that wraps its text in an
                // mrk with the same mtype and mid.
                Assert.Contains("<target><mrk mtype=\"seg\" mid=\"1\">SAVE THE FILE</mrk></target>", xliff);
            }
        }

        /// <summary>
        /// The preview of a unit's alternative translation lines up its segments by their mid, which need not be a number.
        /// </summary>
        [Fact]
        public void TheAlternativeTranslationsPreviewTakesSegmentIdsThatAreNoNumbers()
        {
            var parser = new Garletor.FileTypeSupport.Filters.Xliff.Preview.Parsing.PreviewXmlParser();
            using (var reader = new System.Xml.XmlTextReader(new StringReader("<trans-unit id=\"1\"><source>Save the file</source>" +
                "<alt-trans match-quality=\"80\"><source>Save the file</source><seg-source><mrk mtype=\"seg\" mid=\"s1\">Save the file</mrk></seg-source>" +
                "<target><mrk mtype=\"seg\" mid=\"s1\">Datei speichern</mrk></target></alt-trans></trans-unit>")) { Namespaces = false })
            {
                // Moves the reader onto the trans-unit before Parse. Parse yields one alternative
                // for the single alt-trans.
                parser.ReadUntilNextTransUnit(reader);

                var alternative = Assert.Single(parser.Parse(reader));

                // The target text shows up in the content cell only if its mrk with mid "s1" is
                // matched to the source mrk with the same non-numeric mid.
                Assert.Contains("<td class=\"contentCell\">Datei speichern</td>", alternative.Content);
            }
        }

        /// <summary>
        /// A target of nothing but a space comes in as an empty target does: no translation, no segment pair made of it.
        /// </summary>
        [Fact]
        public void ATargetOfOnlyASpaceComesInAsAnEmptyTarget()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("blank.xlf");
                // Unit 1's target holds a single space; unit 2's target is empty.
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                    "<xliff version=\"1.2\" xmlns=\"urn:oasis:names:tc:xliff:document:1.2\">\n" +
                    "  <file original=\"app.txt\" source-language=\"en-US\" target-language=\"de-DE\" datatype=\"plaintext\"><body>\n" +
                    "    <trans-unit id=\"1\"><source>Save the file</source><target> </target></trans-unit>\n" +
                    "    <trans-unit id=\"2\"><source>Open the file</source><target></target></trans-unit>\n" +
                    "  </body></file>\n</xliff>", new UTF8Encoding(false));

                var units = roundTrip.ToBilingual(file, file + ".sdlxliff");

                // Both targets read as empty content, so the lone space is not kept as text.
                Assert.Equal(new[] { "", "" }, units.Select(unit => FilterRoundTrip.Content(unit.Target)));
                Assert.All(units, unit => Assert.Empty(unit.SegmentPairs));
            }
        }

        /// <summary>
        /// A unit that follows a nested group inside a group that preserves whitespace keeps its spaces, when the
        /// file type normalizes whitespace wherever the file does not preserve it.
        /// </summary>
        [Fact]
        public void AUnitAfterANestedGroupKeepsTheWhitespaceOfItsEnclosingGroup()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                // The bundle is saved under the XLIFF 1.2 type's id and handed to the manager
                // before ToBilingual, so the reading uses Normalize.
                var bundle = Garletor.Core.Settings.SettingsUtil.CreateSettingsBundle();
                new WhitespaceSettings { WhitespaceHandling = WhitespaceHandling.Normalize }.SaveToSettingsBundle(bundle, "XLIFF 1.1-1.2 v 2.0.0.0");
                roundTrip.Manager.SettingsBundle = bundle;
                var file = roundTrip.Path("spaced.xlf");
                // Unit 1 sits in an inner group inside the preserving outer group. Unit 2 follows
                // the inner group but is still inside the outer one. Unit 3 is outside both.
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                    "<xliff version=\"1.2\" xmlns=\"urn:oasis:names:tc:xliff:document:1.2\">\n" +
                    "  <file original=\"app.txt\" source-language=\"en-US\" target-language=\"de-DE\" datatype=\"plaintext\"><body>\n" +
                    "    <group id=\"outer\" xml:space=\"preserve\"><group id=\"inner\"><trans-unit id=\"1\"><source>Open  the  file</source></trans-unit></group>\n" +
                    "    <trans-unit id=\"2\"><source>Save  the  file</source></trans-unit></group>\n" +
                    "    <trans-unit id=\"3\"><source>Close  the  file</source></trans-unit>\n" +
                    "  </body></file>\n</xliff>", new UTF8Encoding(false));

                // Keeps only the units that are not structure units, in file order.
                var sources = roundTrip.ToBilingual(file, file + ".sdlxliff").Where(unit => !unit.IsStructure).Select(unit => unit.Source.ToString()).ToList();

                // Units 1 and 2 keep their double spaces under the outer group's
                // xml:space="preserve". Only unit 3 has its spaces collapsed to one.
                Assert.Equal(new[] { "Open  the  file", "Save  the  file", "Close the file" }, sources);
            }
        }

        /// <summary>
        /// The same in XLIFF 2.0: a unit after a nested group keeps the whitespace its enclosing group preserves.
        /// </summary>
        [Fact]
        public void AnXliff2UnitAfterANestedGroupKeepsTheWhitespaceOfItsEnclosingGroup()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var bundle = Garletor.Core.Settings.SettingsUtil.CreateSettingsBundle();
                // XLIFF 2.0 has its own settings class and enum, spelled out by namespace because
                // the XLIFF 1.2 ones share their names. They are saved under the XLIFF 2.0 type's
                // id.
                new Garletor.FileTypeSupport.Filters.Xliff2.Settings.WhitespaceSettings { Whitespace = Garletor.FileTypeSupport.Filters.Xliff2.Settings.WhitespaceHandling.Normalize }
                    .SaveToSettingsBundle(bundle, "XLIFF 2.0 v 1.0.0.0");
                roundTrip.Manager.SettingsBundle = bundle;
                var file = roundTrip.Path("spaced.xlf");
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                    "<xliff xmlns=\"urn:oasis:names:tc:xliff:document:2.0\" version=\"2.0\" srcLang=\"en-US\" trgLang=\"de-DE\"><file id=\"f1\">\n" +
                    "<group id=\"outer\" xml:space=\"preserve\"><group id=\"inner\"><unit id=\"u1\"><segment><source>Open  the  file</source></segment></unit></group>\n" +
                    "<unit id=\"u2\"><segment><source>Save  the  file</source></segment></unit></group>\n" +
                    "<unit id=\"u3\"><segment><source>Close  the  file</source></segment></unit>\n" +
                    "</file></xliff>", new UTF8Encoding(false));

                var sources = roundTrip.ToBilingual(file, file + ".sdlxliff").Where(unit => !unit.IsStructure).Select(unit => unit.Source.ToString()).ToList();

                Assert.Equal(new[] { "Open  the  file", "Save  the  file", "Close the file" }, sources);
            }
        }

        /// <summary>
        /// A group's css-style font size comes in as points: a size in points as it stands, one in pixels at three
        /// quarters.
        /// </summary>
        [Fact]
        public void AGroupsFontSizeComesInAsPoints()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("styled.xlf");
                // Group a gives its size in points and group b in pixels. Both say 16.
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                    "<xliff version=\"1.2\" xmlns=\"urn:oasis:names:tc:xliff:document:1.2\">\n" +
                    "  <file original=\"app.txt\" source-language=\"en-US\" target-language=\"de-DE\" datatype=\"plaintext\"><body>\n" +
                    "    <group id=\"a\" css-style=\"font-size:16pt\"><trans-unit id=\"1\"><source>Open the file</source></trans-unit></group>\n" +
                    "    <group id=\"b\" css-style=\"font-size:16px\"><trans-unit id=\"2\"><source>Save the file</source></trans-unit></group>\n" +
                    "  </body></file>\n</xliff>", new UTF8Encoding(false));

                // Reads the FontSize in the default formatting of each content unit's first
                // context. The cast assumes that the size is there.
                var sizes = roundTrip.ToBilingual(file, file + ".sdlxliff").Where(unit => !unit.IsStructure)
                    .Select(unit => ((FontSize)unit.Properties.Contexts.Contexts[0].DefaultFormatting[FontSize.Name]).Value).ToList();

                // 16pt stays 16. 16px becomes 16 × 3/4 = 12.
                Assert.Equal(new[] { 16f, 12f }, sizes);
            }
        }

        [Fact]
        public void AnXliff2FileIsOfferedToTheXliff2TypeWithItsSegmentsAndStatesAndComesBackWithEachTargetWritten()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("app.xlf");
                // Segment s1 is translated and carries a pc tag. An ignorable space follows it.
                // Segment s2 has no target and no state.
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                    "<xliff xmlns=\"urn:oasis:names:tc:xliff:document:2.0\" version=\"2.0\" srcLang=\"en-US\" trgLang=\"de-DE\"><file id=\"f1\">\n" +
                    "<unit id=\"u1\"><segment id=\"s1\" state=\"translated\"><source>Save <pc id=\"1\">all</pc> files</source><target>Alle <pc id=\"1\">Dateien</pc> speichern</target></segment>" +
                    "<ignorable><source> </source></ignorable><segment id=\"s2\"><source>Now.</source></segment></unit>\n" +
                    "</file></xliff>", new UTF8Encoding(false));

                Assert.Equal("XLIFF 2.0 v 1.0.0.0", roundTrip.OfferedFileType(file));
                // The XLIFF 1.2 type, tried first, refuses version 2 without an error for a file another type takes.
                Assert.Empty(roundTrip.Messages);

                // Only the two segments become pairs; the ignorable does not.
                var pairs = roundTrip.ToBilingual(file, file + ".sdlxliff").SelectMany(unit => unit.SegmentPairs).ToList();
                Assert.Equal(new[] { "Save <pc id=\"1\">all</pc> files", "Now." }, pairs.Select(pair => pair.Source.ToString()));
                Assert.Equal("Alle <pc id=\"1\">Dateien</pc> speichern", pairs[0].Target.ToString());
                Assert.Equal(ConfirmationLevel.Translated, pairs[0].Properties.ConfirmationLevel);
                // The segment with no state attribute comes in Unspecified.
                Assert.Equal(ConfirmationLevel.Unspecified, pairs[1].Properties.ConfirmationLevel);
                Assert.Empty(roundTrip.Messages);

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de")));
                var xliff = File.ReadAllText(written);
                Assert.Contains("<target>SAVE <pc id=\"1\">ALL</pc> FILES</target>", xliff);
                // Segment s2 gains a target after its source. \s* allows any whitespace the writer
                // puts between the elements.
                Assert.Matches("<segment id=\"s2\">\\s*<source>Now.</source>\\s*<target>NOW.</target>", xliff);
            }
        }

        [Fact]
        public void AnMXliffFileIsOfferedToTheMXliffTypeWithItsTextMarkersAsTagsAndItsTargetsAsTranslations()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("a.docx.mxliff");
                // The text markers {b> and <b} sit in plain text, with "<" escaped as &lt;. Unit
                // t1 is confirmed, and unit t2 is not and has an empty target.
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                    "<xliff xmlns=\"urn:oasis:names:tc:xliff:document:1.2\" xmlns:m=\"http://www.memsource.com/mxlf/2.0\" version=\"1.2\"><file original=\"a.docx\" source-language=\"en\" target-language=\"de\"><body>\n" +
                    "<group id=\"0\"><trans-unit id=\"t1\" m:confirmed=\"1\" m:gross-score=\"1.0\" m:trans-origin=\"tm\"><source>Press {b>Save&lt;b} now.</source><target>Drücken Sie {b>Speichern&lt;b} jetzt.</target></trans-unit></group>\n" +
                    "<group id=\"1\"><trans-unit id=\"t2\" m:confirmed=\"0\"><source>Next</source><target></target></trans-unit></group>\n" +
                    "</body></file></xliff>", new UTF8Encoding(false));

                Assert.Equal("Memsource Xliff v 1.0.0.0", roundTrip.OfferedFileType(file));

                // Takes the pair of the first unit only.
                var translated = roundTrip.ToBilingual(file, file + ".sdlxliff").SelectMany(unit => unit.SegmentPairs).First();
                // The target's second item must be a tag pair made from the markers; the first
                // item is the text before it. The cast throws if the markers came in as text.
                var bold = (ITagPair)translated.Target[1];
                Assert.Equal("Speichern", bold.Single().ToString());
                Assert.Equal("b", bold.StartTagProperties.GetMetaData("OriginalTagText"));
                Assert.Equal(ConfirmationLevel.Translated, translated.Properties.ConfirmationLevel);
                // The confirmed unit comes in Translated with a match percent of 100.
                Assert.Equal(100, translated.Properties.TranslationOrigin.MatchPercent);

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de")));
                // The marker's text "b" keeps its case, and only the text around it is
                // upper-cased. On output ">" is escaped as &gt; as well.
                Assert.Contains("<target>PRESS {b&gt;SAVE&lt;b} NOW.</target>", File.ReadAllText(written));
            }
        }

        [Fact]
        public void TheMXliffPreviewPageIsWrittenWithItsScriptAndStylesAndWithoutASkeletonItIsThePageThatSaysSo()
        {
            // Uses an empty formatting correspondence map and a skeleton page holding one span.
            var generator = new HtmlGenerator(new Dictionary<string, List<FormattingTagCorrespondence>>(),
                "<html><head></head><body><p><span id=\"m-tgroup_0\"></span></p></body></html>");
            // Writing with true must add the navigation script, the selection handler and the
            // active-segment style.
            var page = Written(writer => generator.SaveHtml(writer, true));
            Assert.Contains("var navigationDictionary = {", page);
            Assert.Contains("function onSegmentSelectedInEditor(id)", page);
            Assert.Contains(".garletor_active", page);

            // With no map and no skeleton, a page with a body is still written.
            Assert.Contains("<body>", Written(writer => new HtmlGenerator(null, null).SaveHtml(writer, false)));
        }

        /// <summary>
        /// Captures what a write action produces as a string. The writer has no BOM and leaves the
        /// stream open when it is disposed. Disposing it flushes the text into the stream, which is
        /// then read back.
        /// </summary>
        private static string Written(System.Action<StreamWriter> write)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
                {
                    write(writer);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        [Fact]
        public void AMemoQFileIsOfferedToTheMemoQTypeWithItsStatusesAsConfirmationLevelsAndWrittenBack()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("a.docx.mqxliff");
                // Unit 1 is ManuallyConfirmed at 100 percent, with a bpt/ept pair. Unit 2 is
                // NotStarted with an empty target.
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                    "<xliff version=\"1.2\" xmlns=\"urn:oasis:names:tc:xliff:document:1.2\" xmlns:mq=\"MQXliff\"><file original=\"a.docx\" source-language=\"en-US\" target-language=\"de-DE\"><body>\n" +
                    "<trans-unit id=\"1\" mq:status=\"ManuallyConfirmed\" mq:percent=\"100\"><source>Hello <bpt id=\"1\">{}</bpt>world<ept id=\"1\">{}</ept></source><target>Hallo <bpt id=\"1\">{}</bpt>Welt<ept id=\"1\">{}</ept></target></trans-unit>\n" +
                    "<trans-unit id=\"2\" mq:status=\"NotStarted\"><source>Goodbye</source><target></target></trans-unit>\n" +
                    "</body></file></xliff>", new UTF8Encoding(false));

                Assert.Equal("MemoQ v 1.0.0.0", roundTrip.OfferedFileType(file));

                var pairs = roundTrip.ToBilingual(file, file + ".sdlxliff").SelectMany(unit => unit.SegmentPairs).ToList();
                // The bpt/ept pair around "Welt" must come in as a tag pair at the target's second
                // item.
                Assert.IsAssignableFrom<ITagPair>(pairs[0].Target[1]);
                Assert.Equal(ConfirmationLevel.Translated, pairs[0].Properties.ConfirmationLevel);
                Assert.Equal(100, pairs[0].Properties.TranslationOrigin.MatchPercent);

                var written = Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de")));
                var xliff = File.ReadAllText(written);
                Assert.Contains("<target>HELLO <bpt id=\"1\">{}</bpt>WORLD<ept id=\"1\">{}</ept></target>", xliff);
                // Unit 2 keeps its NotStarted status while it gains a target. [^>]* allows other
                // attributes that the writer adds to the element.
                Assert.Matches("<trans-unit id=\"2\" mq:status=\"NotStarted\"[^>]*><source>Goodbye</source><target>GOODBYE</target>", xliff);
            }
        }

        [Fact]
        public void EveryMemoQUnitWrittenBackGetsALastChangedTimestampThoughOnlyTheFirstHadOne()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                var file = roundTrip.Path("b.docx.mqxliff");
                // Only unit 1 carries mq:lastchangedtimestamp.
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                    "<xliff version=\"1.2\" xmlns=\"urn:oasis:names:tc:xliff:document:1.2\" xmlns:mq=\"MQXliff\"><file original=\"b.docx\" source-language=\"en-US\" target-language=\"de-DE\"><body>\n" +
                    "<trans-unit id=\"1\" mq:status=\"NotStarted\" mq:lastchangedtimestamp=\"2020-01-01T00:00:00Z\"><source>Hello</source><target></target></trans-unit>\n" +
                    "<trans-unit id=\"2\" mq:status=\"NotStarted\"><source>Goodbye</source><target></target></trans-unit>\n" +
                    "</body></file></xliff>", new UTF8Encoding(false));

                // Makes the bilingual file that ToNative reads; the units it returns are not
                // needed here.
                roundTrip.ToBilingual(file, file + ".sdlxliff");
                var xliff = File.ReadAllText(Assert.Single(roundTrip.ToNative(file + ".sdlxliff", text => text.ToUpperInvariant(), roundTrip.Path("de"))));
                // Unit 2 must come back with the attribute and a non-empty value.
                Assert.Matches("<trans-unit id=\"2\"[^>]* mq:lastchangedtimestamp=\"[^\"]+\"", xliff);
            }
        }
    }
}
