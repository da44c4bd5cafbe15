/*
 * Runs the generic delimited filter end to end. A test file is written to a temp path and parsed
 * with settings saved into a bundle under the "Gdf" group, and the paragraph units that come out
 * are checked. Those units then get new target text and go to the writer or the preview writer,
 * and the output file is compared with the expected text. Parser, writer, preview writer and
 * annotator are built by reflection from the assembly that defines GeneralSettings. The last two
 * tests check the sniffer with and without a settings group, and check that the Windows Forms
 * options page reads a bundle and saves changes back into it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.GenericDelimited;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure;
using Garletor.FileTypeSupport.Filters.GenericDelimited.WinUI;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class DelimitedFilterTests
    {
        /// <summary>
        /// The name is relative to the GenericDelimited namespace, so "Preview.PreviewWriter"
        /// reaches a nested namespace. The type is built with a new FileService as its one
        /// constructor argument. A name that does not resolve makes GetType return null, and
        /// Activator then throws.
        /// </summary>
        static T Create<T>(string name) =>
            (T)Activator.CreateInstance(typeof(GeneralSettings).Assembly.GetType("Garletor.FileTypeSupport.Filters.GenericDelimited." + name), new FileService());

        /// <summary>
        /// Keeps every paragraph unit the parser emits, in order, so the tests can index the units
        /// by record.
        /// </summary>
        class Units : AbstractBilingualContentHandler
        {
            public readonly List<IParagraphUnit> All = new List<IParagraphUnit>();
            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit) => All.Add(paragraphUnit);
        }

        /// <summary>
        /// Both overloads keep only the message text, which is what the sniffer test asserts on.
        /// </summary>
        class Reporter : INativeTextLocationMessageReporter
        {
            public readonly List<string> Messages = new List<string>();
            public void ReportMessage(object source, string sourceName, ErrorLevel level, string message, string locationDescription) => Messages.Add(message);
            public void ReportMessage(object source, string origin, ErrorLevel level, string message, NativeTextLocation fromLocation, NativeTextLocation uptoLocation) => Messages.Add(message);
        }

        /// <summary>
        /// Minimal output properties for the writers. Clone is a shallow MemberwiseClone.
        /// </summary>
        class OutputProps : INativeOutputFileProperties
        {
            public string OutputFilePath { get; set; }
            public Codepage Encoding { get; set; }
            public ContentRestriction ContentRestriction { get; set; }
            public object Clone() => MemberwiseClone();
        }

        /// <summary>
        /// The settings must go into a bundle under "Gdf" and be read back with the same id. The
        /// factory, output and document properties are set before the content cycle, and
        /// SetFileProperties comes before StartOfInput.
        /// </summary>
        static List<IParagraphUnit> Parse(DocumentItemFactory factory, IFileProperties file, GeneralSettings settings)
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            settings.SaveToSettingsBundle(bundle, "Gdf");
            var units = new Units();
            var parser = Create<IBilingualParser>("Parser");
            parser.ItemFactory = factory;
            parser.Output = units;
            parser.DocumentProperties = factory.CreateDocumentProperties();
            ((ISettingsAware)parser).InitializeSettings(bundle, "Gdf");
            var cycle = (INativeContentCycleAware)parser;
            cycle.SetFileProperties(file);
            cycle.StartOfInput();
            // The first ParseNext must return false, so a single call is expected to read the
            // whole file. EndOfInput follows it.
            Assert.False(parser.ParseNext());
            cycle.EndOfInput();
            return units.All;
        }

        /// <summary>
        /// Input and original path both point at the same temp file. The writer test later reuses
        /// this same file properties object.
        /// </summary>
        static IFileProperties FileOf(DocumentItemFactory factory, string path)
        {
            var file = factory.CreateFileProperties();
            file.FileConversionProperties.InputFilePath = path;
            file.FileConversionProperties.OriginalFilePath = path;
            return file;
        }

        [Fact]
        public void TheParserTakesTheColumnsItsSettingsNameAndTheWriterPutsTheTranslationsIntoTheTargetColumn()
        {
            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            try
            {
                // A header; a quoted source with a comma; white space around the fields; a quoted
                // source with a doubled quote and a line break; a line too short for the source.
                File.WriteAllText(input, "Key,Source,Target,Note\r\nk1,\"Hello, world\",,Greeting\r\nk2,  Bye  , Au revoir ,\r\nk3,\"Say \"\"hi\"\"\nnow\"\r\nk4\r\n");
                var factory = new DocumentItemFactory();
                var file = FileOf(factory, input);
                // Columns count from 1: Source is 2, Target is 3 and Note is 4. ExcludeFirstLine
                // drops the header line.
                var units = Parse(factory, file, new GeneralSettings
                {
                    SourceColumn = 2, TargetColumn = 3, CommentColumn = 4, ExtractComments = true,
                    ExcludeFirstLine = true, LockExistingTranslations = true, ConfirmExistingTranslations = true
                });

                // Trace: k1 keeps its comma because the field is quoted. k2 "  Bye  " is trimmed
                // to "Bye". In k3 the doubled quotes become one and the line break inside the
                // quotes stays. k4 has no source column and yields no unit, which leaves three
                // units.
                Assert.Equal(new[] { "Hello, world", "Bye", "Say \"hi\"\nnow" }, units.Select(unit => unit.Source.ToString()));
                // k1 has an empty target field, k2's " Au revoir " is trimmed, and k3 has no
                // target column at all, which also gives an empty target.
                Assert.Equal(new[] { "", "Au revoir", "" }, units.Select(unit => unit.Target.ToString()));
                Assert.Equal("Greeting", units[0].Properties.Comments.Comments.Single().Text);
                // k2's Note field is empty, so its unit has no comments object at all, rather than
                // an empty one.
                Assert.Null(units[1].Properties.Comments);
                var translated = units[1].SegmentPairs.Single().Properties;
                // Only the record that already had a translation is locked and marked Translated.
                // k1's empty target stays unlocked.
                Assert.True(translated.IsLocked);
                Assert.Equal(ConfirmationLevel.Translated, translated.ConfirmationLevel);
                Assert.False(units[0].SegmentPairs.Single().Properties.IsLocked);

                // The writer gets its own bundle that holds only the column settings. The order of
                // calls here is output properties, Initialize, file properties, then each unit,
                // then FileComplete.
                var writer = Create<IBilingualWriter>("Writer");
                ((ISettingsAware)writer).InitializeSettings(Bundle(new GeneralSettings { SourceColumn = 2, TargetColumn = 3 }), "Gdf");
                writer.SetOutputProperties(new OutputProps { OutputFilePath = output, ContentRestriction = ContentRestriction.Target });
                writer.Initialize(factory.CreateDocumentProperties());
                writer.SetFileProperties(file);
                var translations = new[] { "Bonjour, monde", "Au revoir!", "Dis \"salut\"" };
                for (var i = 0; i < units.Count; i++)
                {
                    // The target segment's content is replaced by one text item carrying the
                    // translation.
                    var segment = units[i].Target.AllSubItems.OfType<ISegment>().Single();
                    segment.Clear();
                    segment.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties(translations[i])));
                    writer.ProcessParagraphUnit(units[i]);
                }
                // FileComplete writes the output file.
                writer.FileComplete();

                // The third record had no target column: it gets one.
                Assert.Equal("Key,Source,Target,Note\r\nk1,\"Hello, world\",\"Bonjour, monde\",Greeting\r\nk2,  Bye  , Au revoir! ,\r\n" +
                             "k3,\"Say \"\"hi\"\"\nnow\",\"Dis \"\"salut\"\"\"\r\nk4\r\n", File.ReadAllText(output));
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        /// <summary>
        /// Same steps as the start of Parse, for components that take the bundle directly.
        /// </summary>
        static ISettingsBundle Bundle(GeneralSettings settings)
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            settings.SaveToSettingsBundle(bundle, "Gdf");
            return bundle;
        }

        [Fact]
        public void TheParserSplitsAtADelimiterOfSeveralCharactersAndLeavesOutTheLinesItsSettingsExclude()
        {
            var input = Path.GetTempFileName();
            try
            {
                // The delimiter is "||". "b|two" lacks it, and "c" has an empty comment field, so
                // only lines a and d should survive.
                File.WriteAllText(input, "a||one||note\nb|two\nc||three||\nd||four||x\n");
                var factory = new DocumentItemFactory();
                var units = Parse(factory, FileOf(factory, input), new GeneralSettings
                {
                    DelimiterType = DelimiterType.Other, OtherDelimiter = "||", SourceColumn = 2, CommentColumn = 3,
                    ExtractComments = true, ExcludeLinesWithoutComments = true, ExcludeLinesWithoutDelimiter = true
                });

                // "b|two" has no delimiter; "c" has no comment.
                Assert.Equal(new[] { "one", "four" }, units.Select(unit => unit.Source.ToString()));
                // Unit ids are the 1-based line numbers, 1 and 4, not positions among the units.
                Assert.Equal(new[] { "1", "4" }, units.Select(unit => unit.Properties.ParagraphUnitId.Id));
            }
            finally
            {
                File.Delete(input);
            }
        }

        [Fact]
        public void ThePreviewShowsTheFileAsATableWithTheTranslatedSegmentsMarked()
        {
            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            try
            {
                // The first line has two fields, the second a quoted field with doubled quotes.
                // The second line has one field. Default settings are used.
                File.WriteAllText(input, "Hello,\"<b>\"\"x\"\"</b>\"\nBye\n");
                var factory = new DocumentItemFactory();
                var file = FileOf(factory, input);
                var unit = Parse(factory, file, new GeneralSettings()).First();
                var segment = unit.Target.AllSubItems.OfType<ISegment>().Single();
                segment.Clear();
                segment.Add(factory.CreateText(factory.PropertiesFactory.CreateTextProperties("Salut & \"co\"")));

                // The annotator, created through a non-public constructor, feeds the annotated
                // unit into the preview writer through its Output.
                var writer = Create<IBilingualWriter>("Preview.PreviewWriter");
                writer.SetOutputProperties(new OutputProps { OutputFilePath = output, ContentRestriction = ContentRestriction.Target });
                writer.SetFileProperties(file);
                var annotator = (IBilingualContentProcessor)Activator.CreateInstance(typeof(GeneralSettings).Assembly.GetType("Garletor.FileTypeSupport.Filters.GenericDelimited.Preview.GDFBilingualSegmentAnnotator"), true);
                annotator.Output = writer;
                annotator.ProcessParagraphUnit(unit);
                writer.FileComplete();

                // Each line a row, padded to the widest; the target cell holds the segment, its
                // quoting undone and its text escaped.
                var html = File.ReadAllText(output).Replace("\r\n", "\n");
                Assert.Contains("var targetColumn = 2", html);
                // The translation's "&" and quotes are HTML-escaped inside the sig element.
                Assert.Contains("<td data-column=\"1\">Hello</td>\n<td data-column=\"2\"><sig data-segment-id=\"1DELIMITER1\">Salut &amp; &quot;co&quot;</sig></td>", html);
                // The one-field "Bye" line is padded with an &nbsp; cell so that it matches the
                // two-column width.
                Assert.Contains("<td data-column=\"1\">Bye</td>\n<td data-column=\"2\">&nbsp;</td>", html);
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        [Fact]
        public void TheSnifferTakesAFileWhoseLinesHaveTheSourceColumnAsTheConfigurationSays()
        {
            var path = Path.GetTempFileName();
            try
            {
                var sniffer = new TemplateGenericDelimitedComponentBuilder().BuildFileSniffer("Sniffer");
                var reporter = new Reporter();
                // "c" has no comma and only one column, and the file ends with a blank line.
                File.WriteAllText(path, "a,b\nc\n\n");
                // With no settings group passed, the file is accepted.
                Assert.True(sniffer.Sniff(path, null, null, reporter, null).IsSupported);

                var bundle = Bundle(new GeneralSettings { SourceColumn = 2 });
                // With SourceColumn 2, the line "c" lacks a second column. The file is rejected,
                // and exactly one message is reported.
                Assert.False(sniffer.Sniff(path, null, null, reporter, bundle.GetSettingsGroup("Gdf")).IsSupported);
                Assert.Contains("formatting requirements", reporter.Messages.Single());

                bundle = Bundle(new GeneralSettings { SourceColumn = 2, ExcludeLinesWithoutDelimiter = true });
                // Excluding lines without a delimiter drops "c" from the check, so the same file
                // passes.
                Assert.True(sniffer.Sniff(path, null, null, reporter, bundle.GetSettingsGroup("Gdf")).IsSupported);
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
            // The settings go under the configuration id "Tab", which the page reads through
            // FileTypeConfigurationId.
            new TabDelimitedSettings { DelimiterType = DelimiterType.Other, OtherDelimiter = ";", TargetColumn = 3 }.SaveToSettingsBundle(bundle, "Tab");
            using (var page = new TabDelimitedBilingualFileTypeOptionsPage { DataSource = bundle, FileTypeConfigurationId = "Tab" })
            {
                // Searches the page's controls recursively. Single requires exactly one control
                // with that name.
                T Find<T>(string name) where T : Control => (T)page.Control.Controls.Find(name, true).Single();
                Assert.True(Find<RadioButton>("radioButtonOther").Checked);
                Assert.True(Find<TextBox>("textBoxOtherDelim").Enabled);
                Assert.Equal(";", Find<TextBox>("textBoxOtherDelim").Text);
                Assert.Equal(3, Find<NumericUpDown>("numericUpDownTranslCol").Value);
                // Only the delimiter and target column were saved; with the other settings at
                // their defaults, the comment column spinner is disabled.
                Assert.False(Find<NumericUpDown>("numericUpDownCommentCol").Enabled);

                Find<RadioButton>("radioButtonTab").Checked = true;
                Find<CheckBox>("checkBoxFirstColHead").Checked = true;
                Assert.True(page.ValidateInput());
                // Save writes into the same bundle, which is read back after the page is disposed.
                page.Save();
            }

            var saved = new TabDelimitedSettings();
            saved.PopulateFromSettingsBundle(bundle, "Tab");
            Assert.Equal(DelimiterType.Tab, saved.DelimiterType);
            Assert.True(saved.ExcludeFirstLine);
            // The target column was not touched on the page, so the saved 3 survives.
            Assert.Equal(3, saved.TargetColumn);
        }
    }
}
