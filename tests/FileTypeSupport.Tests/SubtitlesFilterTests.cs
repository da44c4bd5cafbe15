/*
 * Exercises the subtitles filter end to end. SubRip, WebVTT and TTML samples are sniffed and
 * parsed into paragraph units; each unit gets an upper-cased copy of its source as the translation
 * and is written back, so tests can check both the parsed units and the regenerated file. The
 * parser and writer types are created by reflection from the filter's assembly, and both read
 * settings from one bundle under the id "Subtitles". Other tests call the sniffer directly and
 * drive two settings pages through their Windows Forms controls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.SubRip.WinUI;
using Garletor.FileTypeSupport.Filters.Subtitles;
using Garletor.FileTypeSupport.Filters.Subtitles.Settings;
using Garletor.FileTypeSupport.Filters.Subtitles.WinUI;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class SubtitlesFilterTests
    {
        /// <summary>
        /// Resolves a type name relative to the Subtitles namespace, and the binding flags let
        /// CreateInstance choose a public or non-public instance constructor that matches args; an
        /// unknown name gives a null type, and CreateInstance then throws.
        /// </summary>
        static T Create<T>(string name, params object[] args) =>
            (T)Activator.CreateInstance(typeof(SubtitlesComponentBuilder).Assembly.GetType("Garletor.FileTypeSupport.Filters.Subtitles." + name),
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, args, null);

        /// <summary>
        /// Keeps every paragraph unit in the order the parser emits it; all other handler callbacks
        /// keep the base class behaviour.
        /// </summary>
        class Units : AbstractBilingualContentHandler
        {
            public readonly List<IParagraphUnit> All = new List<IParagraphUnit>();
            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit) => All.Add(paragraphUnit);
        }

        /// <summary>
        /// The writer receives only these three values; Clone is a shallow memberwise copy.
        /// </summary>
        class OutputProps : INativeOutputFileProperties
        {
            public string OutputFilePath { get; set; }
            public Codepage Encoding { get; set; }
            public ContentRestriction ContentRestriction { get; set; }
            public object Clone() => MemberwiseClone();
        }

        /// <summary>
        /// Parses the file into paragraph units, then writes each unit back with the source text
        /// upper-cased as its translation; returns the units and the written file (in the output
        /// encoding, if one is chosen).
        /// </summary>
        static Tuple<List<IParagraphUnit>, string> RoundTrip(string extension, string content, FileTypeSettingsBase settings = null, Codepage outputEncoding = null)
        {
            // Each round trip uses its own GUID-named directory, so calls never share input or
            // output files.
            var directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                var input = Path.Combine(directory, "in" + extension);
                var output = Path.Combine(directory, "out" + extension);
                // The input is written as UTF-8 without a byte order mark; compare the sniffer
                // test, which writes one.
                File.WriteAllText(input, content, new UTF8Encoding(false));
                var factory = new DocumentItemFactory();
                var bundle = SettingsUtil.CreateSettingsBundle();
                // With no settings the bundle stays empty, so the parser and writer run on their
                // defaults.
                settings?.SaveToSettingsBundle(bundle, "Subtitles");
                var file = factory.CreateFileProperties();
                file.FileConversionProperties.InputFilePath = input;
                file.FileConversionProperties.OriginalFilePath = input;
                // The sniffer's result supplies the original encoding, the first item of its
                // detected-encoding pair, that the parser reads the input with.
                file.FileConversionProperties.FileSnifferInfo = new SubtitlesComponentBuilder().BuildFileSniffer("Sniffer").Sniff(input, null, null, null, null);
                file.FileConversionProperties.OriginalEncoding = file.FileConversionProperties.FileSnifferInfo.DetectedEncoding.First;
                file.FileConversionProperties.SourceLanguage = new Language("en-US");
                file.FileConversionProperties.TargetLanguage = new Language("de-DE");

                var units = new Units();
                var parser = Create<IBilingualParser>("Parser.SubtitlesParser");
                parser.ItemFactory = factory;
                parser.Output = units;
                parser.DocumentProperties = factory.CreateDocumentProperties();
                ((ISettingsAware)parser).InitializeSettings(bundle, "Subtitles");
                // File properties are set before input starts, and ParseNext is called until it
                // returns false; each unit reaches Units through parser.Output, so the loop body
                // is empty.
                var cycle = (INativeContentCycleAware)parser;
                cycle.SetFileProperties(file);
                cycle.StartOfInput();
                while (parser.ParseNext())
                {
                }
                cycle.EndOfInput();

                var writerService = Create<object>("Writer.WriterService");
                // One writer service instance is passed both to the writer and to the paragraph
                // visitor it uses, so the two share it.
                var writer = Create<IBilingualWriter>("Writer.SubtitlesWriter", writerService, Create<object>("Writer.ParagraphWriterVisitor", writerService));
                ((ISettingsAware)writer).InitializeSettings(bundle, "Subtitles");
                // ContentRestriction.Target makes the writer emit the target side; a null Encoding
                // leaves the output encoding to the writer.
                writer.SetOutputProperties(new OutputProps { OutputFilePath = output, ContentRestriction = ContentRestriction.Target, Encoding = outputEncoding });
                writer.Initialize(factory.CreateDocumentProperties());
                writer.SetFileProperties(file);
                foreach (var unit in units.All)
                {
                    // Each source item is cloned, the clone is upper-cased and then added to the
                    // target, so the target repeats the source's tags with upper-case text.
                    foreach (var item in unit.Source)
                    {
                        var copy = (IAbstractMarkupData)item.Clone();
                        UpperCase(copy);
                        unit.Target.Add(copy);
                    }
                    writer.ProcessParagraphUnit(unit);
                }
                writer.FileComplete();
                // With no chosen encoding, ReadAllText detects a byte order mark and otherwise
                // reads UTF-8; a chosen encoding is read back with that same encoding.
                return Tuple.Create(units.All, outputEncoding == null ? File.ReadAllText(output) : File.ReadAllText(output, outputEncoding.Encoding));
            }
            finally
            {
                // The finally block removes the directory even when parsing, writing or reading
                // throws.
                Directory.Delete(directory, true);
            }
        }

        /// <summary>
        /// Joins text recursively through nested containers such as tag pairs and skips
        /// placeholders and other items; for example, "Hello " followed by a pair holding "world"
        /// gives "Hello world".
        /// </summary>
        static string Text(IAbstractMarkupDataContainer container) =>
            string.Concat(container.Select(item => item is IText text ? text.Properties.Text
                : item is IAbstractMarkupDataContainer inner ? Text(inner) : ""));

        /// <summary>
        /// Upper-cases with invariant rules, so the result does not depend on the current culture,
        /// and recurses through tag pairs so that text inside tags changes too.
        /// </summary>
        static void UpperCase(IAbstractMarkupData item)
        {
            if (item is IText text)
            {
                text.Properties.Text = text.Properties.Text.ToUpperInvariant();
            }
            else if (item is IAbstractMarkupDataContainer container)
            {
                foreach (var child in container)
                {
                    UpperCase(child);
                }
            }
        }

        [Fact]
        public void ASubRipFileIsReadCueByCueAndTheTranslationsAreWrittenInPlace()
        {
            var result = RoundTrip(".srt", "1\n00:00:01,000 --> 00:00:02,500\nHello <i>world</i>\n\n2\n00:00:03,000 --> 00:00:04,000\nBye\n");

            Assert.Equal(2, result.Item1.Count);
            Assert.Equal("Hello world", Text(result.Item1[0].Source));
            // Item 0 is the text "Hello ", so item 1 is the tag pair made from the italic markup.
            Assert.IsAssignableFrom<ITagPair>(result.Item1[0].Source[1]);
            // The comma before the milliseconds in the SubRip time becomes a dot in the stored
            // time stamp.
            Assert.Equal("00:00:01.000", result.Item1[0].Properties.Contexts.Contexts[0].GetMetaData("timeStampStart"));
            // Line endings are normalized to "\n" before comparing, so the result does not depend
            // on which line endings the writer uses; the other file comparisons do the same.
            Assert.Equal("1\n00:00:01,000 --> 00:00:02,500\nHELLO <i>WORLD</i>\n\n2\n00:00:03,000 --> 00:00:04,000\nBYE\n", result.Item2.Replace("\r\n", "\n"));
        }

        [Fact]
        public void TheTranslationIsWrittenInTheOutputEncodingThatIsChosen()
        {
            // The written file is read back with the chosen code page, so the upper-cased umlaut
            // must be encoded in it.
            var result = RoundTrip(".srt", "1\n00:00:01,000 --> 00:00:02,000\nGr\u00fcn\n", outputEncoding: new Codepage(Encoding.GetEncoding(1252)));

            Assert.Equal("1\n00:00:01,000 --> 00:00:02,000\nGR\u00dcN\n", result.Item2.Replace("\r\n", "\n"));
        }

        [Fact]
        public void WithLineBreaksProcessedTheLinesOfACueAreJoinedAndTheTranslationIsWrappedAgain()
        {
            // The joined text is wrapped again at 10 characters: "ONE TWO" has 7, and adding "
            // THREE" would make 13, so the line breaks there; "THREE FOUR" has exactly 10 and
            // stays on one line; "FIVE" is left over.
            var result = RoundTrip(".srt", "1\n00:00:01,000 --> 00:00:02,000\nOne two\nthree four five\n",
                new CommonSettings { ProcessLineBreaks = true, LineWrappingLength = 10 });

            Assert.Equal("One two three four five", Text(result.Item1.Single().Source));
            Assert.Equal("1\n00:00:01,000 --> 00:00:02,000\nONE TWO\nTHREE FOUR\nFIVE\n", result.Item2.Replace("\r\n", "\n"));
        }

        [Fact]
        public void AWebVttFileKeepsItsHeaderAndNotesAndItsTagsBecomePairsOrPlaceholders()
        {
            // The voice tag has no end tag and becomes a placeholder; b is paired; the note becomes
            // a comment on the cue after it.
            var vtt = "WEBVTT\n\nNOTE checked\n\ncue-1\n00:01.000 --> 00:02.000 line:90%\n<v Anna>Good <b>day</b> &amp; more\n\n00:03.000 --> 00:04.000\nOk\n";
            // Short times such as "00:01.000" are written back with hours, the cue identifier and
            // the "line:90%" setting are kept, and "&amp;" is decoded to "&" in the text and
            // escaped again on output.
            var result = RoundTrip(".vtt", vtt);

            Assert.Equal(2, result.Item1.Count);
            var first = result.Item1[0];
            Assert.Equal("Good day & more", Text(first.Source));
            // Item 0 is the voice placeholder, item 1 is the text "Good ", and item 2 is the bold
            // pair.
            Assert.Equal("Anna", ((IPlaceholderTag)first.Source[0]).Properties.DisplayText);
            Assert.IsAssignableFrom<ITagPair>(first.Source[2]);
            Assert.Equal("checked", first.Properties.Comments.Comments.Single().Text);
            Assert.Equal("WEBVTT\n\nNOTE checked\n\ncue-1\n00:00:01.000 --> 00:00:02.000 line:90%\n<v Anna>GOOD <b>DAY</b> &amp; MORE\n\n00:00:03.000 --> 00:00:04.000\nOK\n",
                result.Item2.Replace("\r\n", "\n"));
        }

        [Fact]
        public void TimedTextTimesInFramesSecondsAndDurationsBecomeClockTimesAndStylesApply()
        {
            // One frame at 25 frames a second is 40 ms; 5395 s plus a 5 s duration ends at 1:30:00.
            var ttml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<tt xmlns=\"http://www.w3.org/ns/ttml\" xmlns:tts=\"http://www.w3.org/ns/ttml#styling\" " +
                "xmlns:ttp=\"http://www.w3.org/ns/ttml#parameter\" ttp:frameRate=\"25\" xml:lang=\"en\">\n<head><styling><style xml:id=\"s1\" tts:fontWeight=\"bold\"/></styling></head>\n" +
                "<body><div>\n<p begin=\"00:00:01:01\" end=\"00:00:02.5\" style=\"s1\">Hello</p>\n<p begin=\"5395s\" dur=\"5s\">Late</p>\n</div></body></tt>\n";
            // "00:00:01:01" is one second plus one frame, which gives 01.040; "5395s" is 89
            // minutes 55 seconds, which gives 01:29:55.000.
            var result = RoundTrip(".ttml", ttml);

            var contexts = result.Item1.Select(unit => unit.Properties.Contexts.Contexts[0]).ToList();
            Assert.Equal(new[] { "00:00:01.040", "01:29:55.000" }, contexts.Select(context => context.GetMetaData("timeStampStart")));
            Assert.Equal(new[] { "00:00:02.500", "01:30:00.000" }, contexts.Select(context => context.GetMetaData("timeStampEnd")));
            Assert.Equal(new[] { "Hello", "Late" }, result.Item1.Select(unit => Text(unit.Source)));
            // The first cue takes bold from style s1; the second has no style, so the lookup gives
            // null.
            Assert.Equal(new bool?[] { true, null }, contexts.Select(context =>
                context.DefaultFormatting != null && context.DefaultFormatting.TryGetValue(Bold.Name, out var bold) ? ((Bold)bold).Value : (bool?)null));
            // The original timing attributes are written back as they stood; only the paragraph's
            // text is replaced.
            Assert.Contains("<p begin=\"00:00:01:01\" end=\"00:00:02.5\" style=\"s1\">HELLO</p>", result.Item2);
        }

        [Fact]
        public void ATimedTextStyleWrittenWithAnEndTagStillApplies()
        {
            var ttml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<tt xmlns=\"http://www.w3.org/ns/ttml\" xmlns:tts=\"http://www.w3.org/ns/ttml#styling\" xml:lang=\"en\">\n" +
                "<head><styling><style xml:id=\"s1\" tts:fontWeight=\"bold\"></style></styling></head>\n" +
                "<body><div>\n<p begin=\"00:00:01.000\" end=\"00:00:02.000\" style=\"s1\">Hello</p>\n</div></body></tt>\n";
            var result = RoundTrip(".ttml", ttml);

            var context = result.Item1.Single().Properties.Contexts.Contexts[0];
            // A style element with an end tag is read the same way as a self-closing one.
            Assert.True(((Bold)context.DefaultFormatting[Bold.Name]).Value);
            Assert.Contains("style=\"s1\">HELLO</p>", result.Item2);
        }

        [Fact]
        public void ATimedTextStyleAttributeThatNamesSeveralStylesAppliesThemAllAndTheLastWins()
        {
            // s1 sets bold with normal style and s2 sets italic, so "s1 s2" gives bold from s1 and
            // italic from s2, which overrides s1's normal; the second cue, with only s2, is italic
            // and not bold.
            var ttml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<tt xmlns=\"http://www.w3.org/ns/ttml\" xmlns:tts=\"http://www.w3.org/ns/ttml#styling\" xml:lang=\"en\">\n" +
                "<head><styling><style xml:id=\"s1\" tts:fontWeight=\"bold\" tts:fontStyle=\"normal\"/><style xml:id=\"s2\" tts:fontStyle=\"italic\"/></styling></head>\n" +
                "<body><div>\n<p begin=\"00:00:01.000\" end=\"00:00:02.000\" style=\"s1 s2\">Hello</p>\n<p begin=\"00:00:03.000\" end=\"00:00:04.000\" style=\"s2\">Bye</p>\n</div></body></tt>\n";
            var result = RoundTrip(".ttml", ttml);

            var formatting = result.Item1.Select(unit => unit.Properties.Contexts.Contexts[0].DefaultFormatting).ToList();
            Assert.Equal(new bool?[] { true, null }, formatting.Select(f => f != null && f.TryGetValue(Bold.Name, out var bold) ? ((Bold)bold).Value : (bool?)null));
            Assert.Equal(new bool?[] { true, true }, formatting.Select(f => f != null && f.TryGetValue(Italic.Name, out var italic) ? ((Italic)italic).Value : (bool?)null));
            Assert.Contains("style=\"s1 s2\">HELLO</p>", result.Item2);
        }

        [Fact]
        public void AnEmptyTimedTextParagraphIsACueOfItsOwn()
        {
            var ttml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<tt xmlns=\"http://www.w3.org/ns/ttml\" xml:lang=\"en\">\n" +
                "<body><div>\n<p begin=\"00:00:01.000\" end=\"00:00:02.000\"/>\n<p begin=\"00:00:03.000\" end=\"00:00:04.000\">Hello</p>\n</div></body></tt>\n";
            var result = RoundTrip(".ttml", ttml);

            // An empty self-closing paragraph still produces its own unit with empty text rather
            // than being skipped or merged into the next cue.
            Assert.Equal(new[] { "", "Hello" }, result.Item1.Select(unit => Text(unit.Source)));
            // The empty paragraph is written back as an empty element, and the next paragraph gets
            // the translation.
            Assert.Contains("end=\"00:00:02.000\" />\n<p begin=\"00:00:03.000\" end=\"00:00:04.000\">HELLO</p>\n</div>", result.Item2.Replace("\r\n", "\n"));
        }

        [Fact]
        public void TheSnifferTakesSubtitleFilesByTheirContentAndRecordsTheByteOrderMark()
        {
            var directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                var sniffer = new SubtitlesComponentBuilder().BuildFileSniffer("Sniffer");
                var vtt = Path.Combine(directory, "a.vtt");
                // UTF8Encoding(true) writes a byte order mark, which the sniffer records as the
                // metadata value "True".
                File.WriteAllText(vtt, "WEBVTT\n\n00:01.000 --> 00:02.000\nHi\n", new UTF8Encoding(true));
                var info = sniffer.Sniff(vtt, null, null, null, null);
                Assert.True(info.IsSupported);
                Assert.Equal("True", info.GetMetaData("HasUtf8Bom"));

                var notVtt = Path.Combine(directory, "b.vtt");
                // A .vtt file without the WEBVTT header is refused, so the decision rests on the
                // content and not only on the extension.
                File.WriteAllText(notVtt, "Hello\n");
                Assert.False(sniffer.Sniff(notVtt, null, null, null, null).IsSupported);

                var srt = Path.Combine(directory, "c.srt");
                File.WriteAllText(srt, "1\n00:00:01,000 --> 00:00:02,000\nHi\n");
                Assert.True(sniffer.Sniff(srt, null, null, null, null).IsSupported);
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        /// <summary>
        /// Lists every descendant control depth-first, each parent before its children, so controls
        /// nested inside panels are found.
        /// </summary>
        static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));

        [Fact]
        public void TheWhitespacePageShowsTheSettingOfTheBundleAndSavesTheChosenButton()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            new SubtitlesWhitespaceSettings { WhitespaceSetting = "AlwaysPreserve" }.SaveToSettingsBundle(bundle, "Subtitles");
            // The page reads its values from the bundle under the given configuration id.
            using (var page = new WhitespaceNormalizationPage { DataSource = bundle, FileTypeConfigurationId = "Subtitles" })
            {
                // Buttons are keyed by their visible text; ToDictionary would throw if two buttons
                // had the same text.
                var buttons = All((Control)page.GetControl()).OfType<RadioButton>().ToDictionary(button => button.Text);
                Assert.True(buttons["Always preserve"].Checked);
                Assert.False(buttons["Always normalize"].Checked);

                // Checking one radio button in a group unchecks the others, and Save writes the
                // chosen option into the bundle.
                buttons["Always normalize"].Checked = true;
                page.Save();
            }

            var saved = new SubtitlesWhitespaceSettings();
            saved.PopulateFromSettingsBundle(bundle, "Subtitles");
            Assert.Equal("AlwaysNormalize", saved.WhitespaceSetting);
        }

        [Fact]
        public void TheSubRipPageShowsTheLineSettingsAndSavesWhatIsChanged()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            new SubRipUserSettings { ProcessLineBreaks = true, LineLength = 42 }.SaveToSettingsBundle(bundle, "SubRip");
            using (var page = new SubRipUIPage { DataSource = bundle, FileTypeConfigurationId = "SubRip" })
            {
                var controls = All(page.Control).ToList();
                // Single also asserts that the page has exactly one numeric field.
                var length = controls.OfType<NumericUpDown>().Single();
                Assert.Equal(42, length.Value);

                length.Value = 30;
                controls.OfType<CheckBox>().Single().Checked = false;
                // Clearing the line-break check box disables the length field, but the value set
                // before still gets saved.
                Assert.False(length.Enabled);
                page.Save();
            }

            var saved = new SubRipUserSettings();
            saved.PopulateFromSettingsBundle(bundle, "SubRip");
            Assert.False(saved.ProcessLineBreaks);
            Assert.Equal(30, saved.LineLength);
        }
    }
}
