/*
 * Tests the bilingual TTX filter on one shared sample document: parsing its translation units into
 * paragraph units and segment pairs, two parser settings, the sniffer, the HTML preview writer and
 * the comments file kept beside a TTX file. Parse does not use a full parser; it feeds an
 * XmlReader to the Tu processor and closes the current paragraph at every other node that the ut
 * processor accepts. In the sample, the first two Tu elements come before the structure tags and
 * the third after them, so Parse returns two paragraph units.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Ttx;
using Garletor.FileTypeSupport.Filters.Ttx.Comments;
using Garletor.FileTypeSupport.Filters.Ttx.Entities;
using Garletor.FileTypeSupport.Filters.Ttx.Parser;
using Garletor.FileTypeSupport.Filters.Ttx.Preview;
using Garletor.FileTypeSupport.Filters.Ttx.Sniffer;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class TtxFilterTests
    {
        /// <summary>
        /// The first Tu is a manual translation with an inline bold pair; the second comes from a
        /// translation memory at 85 percent, has an external tag inside its source and a bold df in
        /// its target; the third has only a source. PlugInInfo holds escaped XML whose Guid the
        /// sniffer reports.
        /// </summary>
        const string Ttx = "<TRADOStag Version=\"2.0\"><FrontMatter><UserSettings SourceLanguage=\"EN-US\" TargetLanguage=\"DE-DE\" " +
            "PlugInInfo=\"&lt;PlugIn&gt;&lt;Guid&gt;1234&lt;/Guid&gt;&lt;/PlugIn&gt;\"/></FrontMatter><Body><Raw>\n" +
            "<ut Style=\"external\" Type=\"start\">&lt;p&gt;</ut>\n" +
            "<Tu Origin=\"manual\"><Tuv Lang=\"EN-US\">Press <ut Type=\"start\" DisplayText=\"b\">&lt;b&gt;</ut>OK<ut Type=\"end\" DisplayText=\"b\">&lt;/b&gt;</ut></Tuv>" +
            "<Tuv Lang=\"DE-DE\">Drücke <ut Type=\"start\" DisplayText=\"b\">&lt;b&gt;</ut>OK<ut Type=\"end\" DisplayText=\"b\">&lt;/b&gt;</ut></Tuv></Tu>\n" +
            "<Tu Origin=\"TM\" MatchPercent=\"85\"><Tuv Lang=\"EN-US\">Next<ut Style=\"external\" Type=\"start\">&lt;br&gt;</ut></Tuv>" +
            "<Tuv Lang=\"DE-DE\"><df Bold=\"on\">Weiter</df></Tuv></Tu>\n" +
            "<ut Style=\"external\" Type=\"end\">&lt;/p&gt;</ut><ut Style=\"external\" Type=\"start\">&lt;p&gt;</ut>\n" +
            "<Tu><Tuv Lang=\"EN-US\">Open</Tuv></Tu>\n" +
            "</Raw></Body></TRADOStag>";

        class Units : AbstractBilingualContentHandler
        {
            public readonly List<IParagraphUnit> All = new List<IParagraphUnit>();
            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit) => All.Add(paragraphUnit);
        }

        /// <summary>
        /// Keeps only the message text, without the level, so assertions can search it for the
        /// reported language code.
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
            public object Clone() => MemberwiseClone();
        }

        // Reads the Raw content as the filter's processors do: each Tu through the Tu processor, and
        // a structure tag between Tus ends the paragraph.
        static List<IParagraphUnit> Parse(ParserSettings settings, out TuNodeProcessor tu)
        {
            var factory = new DocumentItemFactory();
            var units = new Units();
            // The Tu processor shares this context, so its segment pairs go into the context's
            // output container, which sends finished paragraphs to units.
            var context = new ParserContext(factory.PropertiesFactory, factory, units, settings);
            tu = new TuNodeProcessor { DocumentItemFactory = factory, PropertiesFactory = factory.PropertiesFactory, Settings = settings, Context = context };
            using (var reader = XmlReader.Create(new StringReader(Ttx)))
            {
                // The first Read moves the reader onto the root element; every branch of the loop
                // then advances with reader.Read until EOF.
                reader.Read();
                while (!reader.EOF)
                {
                    if (TuNodeProcessor.CanProcess(reader))
                    {
                        tu.Process(reader);
                    }
                    else if (UtNodeProcessor.CanProcess(reader))
                    {
                        // The paragraph is written only if it has content, so the leading
                        // structure tag and the one right after a closed paragraph create no unit.
                        context.OutputContainer.WriteCurrentParagraphIfNotEmptyAndCreateNewOne();
                    }
                    reader.Read();
                }
            }
            // The third Tu has no structure tag after it, so its paragraph is only emitted by this
            // final flush.
            context.OutputContainer.WriteLastParagraphUnitIfNotEmpty();
            return units.All;
        }

        /// <summary>
        /// AllSubItems flattens nested containers, so text inside tag pairs is included and tags
        /// add nothing.
        /// </summary>
        static string Text(IAbstractMarkupDataContainer container) =>
            string.Concat(container.AllSubItems.OfType<IText>().Select(text => text.Properties.Text));

        [Fact]
        public void EachTuBecomesASegmentPairWithItsSourceTargetTagsAndOrigin()
        {
            var units = Parse(new ParserSettings(), out var tu);

            Assert.Equal(2, units.Count);
            var pairs = units[0].SegmentPairs.ToList();
            Assert.Equal(2, pairs.Count);
            Assert.Equal("Press OK", Text(pairs[0].Source));
            Assert.Equal("Drücke OK", Text(pairs[0].Target));
            // Item 0 is "Press ", so item 1 is the bold pair built from the start and end ut
            // elements.
            var bold = Assert.IsAssignableFrom<ITagPair>(pairs[0].Source[1]);
            Assert.Equal("b", bold.StartTagProperties.DisplayText);
            Assert.Contains("&lt;/b&gt;", bold.EndTagProperties.TagContent);
            Assert.Equal(ConfirmationLevel.Translated, pairs[0].Properties.ConfirmationLevel);
            // The "manual" origin is reported as an interactive, translated segment.
            Assert.Equal("interactive", pairs[0].Properties.TranslationOrigin.OriginType);

            // A fuzzy match is a draft; the df's formatting goes on a tag pair around its text.
            Assert.Equal(ConfirmationLevel.Draft, pairs[1].Properties.ConfirmationLevel);
            // The MatchPercent attribute becomes the origin's match value, and an 85 percent match
            // stays a draft by default.
            Assert.Equal(85, pairs[1].Properties.TranslationOrigin.MatchPercent);
            var formatted = Assert.IsAssignableFrom<ITagPair>(pairs[1].Target[0]);
            Assert.True(((Bold)formatted.StartTagProperties.Formatting[Bold.Name]).Value);
            Assert.Equal("Weiter", Text(formatted));

            // A structure tag inside a segment becomes a placeholder, with a warning naming the segment.
            Assert.Equal("<br>", Assert.IsAssignableFrom<IPlaceholderTag>(pairs[1].Source[1]).Properties.DisplayText);
            // Segments are numbered from 1, so the second Tu is "segment 2"; the tag content is
            // quoted still escaped.
            Assert.Equal("Structure tag \"&lt;br&gt;\" found inside segment 2. Converted to inline tag.", Assert.Single(tu.WarningMessages));

            var untranslated = units[1].SegmentPairs.Single();
            Assert.Equal("Open", Text(untranslated.Source));
            // A Tu without a target Tuv gives an empty target and no translation origin.
            Assert.Empty(untranslated.Target);
            Assert.Null(untranslated.Properties.TranslationOrigin);
        }

        [Fact]
        public void TheSettingsTurnInternalTagsIntoPlaceholdersAndConfirmFuzzyTranslations()
        {
            // Placeholders replace the bold pair with separate start and end placeholders, each
            // showing "b", so the source becomes four items; the confirm setting raises the 85
            // percent match to Translated.
            var pairs = Parse(new ParserSettings { TreatInternalTagsAsPlaceholders = true, ConfirmTranslatedBelow100 = true }, out _)[0].SegmentPairs.ToList();

            Assert.Equal(new[] { "Press ", "b", "OK", "b" }, pairs[0].Source.Select(item => (item as IText)?.Properties.Text ?? ((IPlaceholderTag)item).Properties.DisplayText));
            Assert.Equal(ConfirmationLevel.Translated, pairs[1].Properties.ConfirmationLevel);
        }

        [Fact]
        public void TheSnifferTakesTheLanguagesAndDefinitionFromATtxAndRejectsOtherXml()
        {
            // GetTempFileName creates an empty .tmp file, so the sniffer cannot rely on a TTX
            // extension and must decide by content.
            var path = Path.GetTempFileName();
            try
            {
                var reporter = new Reporter();
                File.WriteAllText(path, Ttx);
                var info = new TtxSniffer().Sniff(path, null, null, reporter, null);
                Assert.True(info.IsSupported);
                // The upper-case codes in the file are returned as culture names with the usual
                // casing.
                Assert.Equal("en-US", info.DetectedSourceLanguage.First.CultureInfo.Name);
                Assert.Equal("de-DE", info.DetectedTargetLanguage.First.CultureInfo.Name);
                Assert.Equal("1234", info.GetMetaData("PluginFileDefinitionGuid"));

                // An unknown code is reported and kept as written; an empty target is not yet chosen.
                File.WriteAllText(path, "<TRADOStag><FrontMatter><UserSettings SourceLanguage=\"QQ-ZZ\" TargetLanguage=\"\"/></FrontMatter></TRADOStag>");
                info = new TtxSniffer().Sniff(path, null, null, reporter, null);
                Assert.True(info.IsSupported);
                // The first sniff reported nothing, so the only message is the one for the unknown
                // code.
                Assert.Contains("QQ-ZZ", Assert.Single(reporter.Messages));
                // The second item of the detected-language pair is the detection level.
                Assert.Equal(DetectionLevel.Unknown, info.DetectedTargetLanguage.Second);

                File.WriteAllText(path, "<xliff><UserSettings SourceLanguage=\"EN-US\"/></xliff>");
                // The attributes alone are not enough: a file with a different root element is
                // refused.
                Assert.False(new TtxSniffer().Sniff(path, null, null, reporter, null).IsSupported);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ThePreviewWritesEachParagraphAsEscapedTextWithTagSpansInAPage()
        {
            var path = Path.GetTempFileName();
            try
            {
                var units = Parse(new ParserSettings(), out _);
                var writer = new InternalPreviewWriter();
                writer.SetOutputProperties(new OutputProps { OutputFilePath = path, ContentRestriction = ContentRestriction.Target });
                // The writer is given null file properties, so it writes without any file-level
                // data.
                writer.SetFileProperties(null);
                units.ForEach(writer.ProcessParagraphUnit);
                writer.FileComplete();
                writer.Complete();

                var html = File.ReadAllText(path);
                // The target side is shown, its tags by their display text.
                Assert.Contains(" <span class=\"pl\"><span class=\"med\">b</span>", html);
                Assert.Contains("Weiter", html);
                Assert.DoesNotContain("Press", html);
                Assert.Contains("<a id=\"firstText\"", html);
                Assert.EndsWith("</body></html>", html.TrimEnd());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TheCommentsFileBesideTheTtxIsWrittenOnlyWithCommentsAndReadBack()
        {
            var path = Path.GetTempFileName();
            try
            {
                var comments = new CommentsFile();
                // With no comments, the writer creates no ".comments" file beside the path.
                new TtxCommentsWriter().WriteCommentsXmlFile(comments, path);
                Assert.False(File.Exists(path + ".comments"));

                comments.Comments.Add(new Comment { Text = "Check this", User = "ann", Severity = Severity.High, Date = new DateTime(2020, 1, 2), DateSpecified = true });
                new TtxCommentsWriter().WriteCommentsXmlFile(comments, path);

                var factory = new DocumentItemFactory();
                var file = factory.CreateFileProperties();
                // The reader finds the comments file from OriginalFilePath by adding the
                // ".comments" suffix.
                file.FileConversionProperties.OriginalFilePath = path;
                var reader = new TtxCommentsReader();
                reader.ReadCommentsXmlFile(file);
                var comment = reader.GetCommentProperties(factory.PropertiesFactory).Comments.Single();
                Assert.Equal("Check this", comment.Text);
                // The comment's User is read back as the author.
                Assert.Equal("ann", comment.Author);
                Assert.Equal(Severity.High, comment.Severity);
                Assert.Equal(new DateTime(2020, 1, 2), comment.Date);
            }
            finally
            {
                // File.Delete does not throw for a missing file, so cleanup is safe whether or not
                // the comments file was written.
                File.Delete(path);
                File.Delete(path + ".comments");
            }
        }
    }
}
