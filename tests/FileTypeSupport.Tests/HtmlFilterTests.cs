using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Core.Settings.Implementation.Json;
using Garletor.FileTypeSupport.Filters.Html;
using Garletor.FileTypeSupport.Filters.Html.FtssSettingsBundleConverters;
using Garletor.FileTypeSupport.Filters.Html.Settings.Entity;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;
using Garletor.FileTypeSupport.Filters.Html.Settings.Writer;
using Garletor.FileTypeSupport.Filters.Html.WinUI.Entities;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class HtmlFilterTests
    {
        static T Create<T>(string name) => (T)Activator.CreateInstance(typeof(HtmlFileTypePreviewComponent).Assembly.GetType("Garletor.FileTypeSupport.Filters.Html." + name), true);

        class Units : AbstractBilingualContentHandler
        {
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
            public object Clone() => MemberwiseClone();
        }

        static void Translate(IAbstractMarkupDataContainer container)
        {
            foreach (var item in container)
            {
                if (item is IText text)
                {
                    text.Properties.Text = text.Properties.Text.ToUpperInvariant();
                }
                else if (item is IAbstractMarkupDataContainer inner)
                {
                    Translate(inner);
                }
            }
        }

        static List<IParagraphUnit> Parse(DocumentItemFactory factory, IFileProperties file, ISettingsBundle bundle)
        {
            var units = new Units();
            var parser = Create<IBilingualParser>("HtmlParser");
            parser.ItemFactory = factory;
            parser.Output = units;
            parser.DocumentProperties = factory.CreateDocumentProperties();
            ((ISettingsAware)parser).InitializeSettings(bundle, "Html 5 2.0.0.0");
            var cycle = (INativeContentCycleAware)parser;
            cycle.SetFileProperties(file);
            cycle.StartOfInput();
            Assert.False(parser.ParseNext());
            cycle.EndOfInput();
            return units.All;
        }

        static IFileProperties FileOf(DocumentItemFactory factory, string path)
        {
            var file = factory.CreateFileProperties();
            file.FileConversionProperties.InputFilePath = path;
            file.FileConversionProperties.OriginalFilePath = path;
            return file;
        }

        static void Write(DocumentItemFactory factory, IFileProperties file, ISettingsBundle bundle, OutputProps output, IEnumerable<IParagraphUnit> units)
        {
            var writer = Create<IBilingualWriter>("HtmlWriter");
            ((ISettingsAware)writer).InitializeSettings(bundle, "Html 5 2.0.0.0");
            writer.SetOutputProperties(output);
            var document = factory.CreateDocumentProperties();
            document.SourceLanguage = new Language("en");
            document.TargetLanguage = new Language("fr-FR");
            writer.Initialize(document);
            writer.SetFileProperties(file);
            foreach (var unit in units)
            {
                var target = (ISegment)unit.Target[0];
                foreach (var item in (ISegment)unit.Source[0])
                {
                    target.Add((IAbstractMarkupData)item.Clone());
                }
                Translate(target);
                writer.ProcessParagraphUnit(unit);
            }
            writer.FileComplete();
        }

        [Fact]
        public void TheParserMakesAUnitOfEachRunOfInlineContentAndTheWriterPutsTheTranslationsInItsPlace()
        {
            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            try
            {
                // A script's content and a comment between blocks are not extracted; b is a bold tag
                // pair, br a placeholder; &nbsp; and &amp; are read as characters.
                File.WriteAllText(input, "<!DOCTYPE html>\n<html lang=\"en\"><head><meta charset=\"utf-8\"><title>Hello</title>" +
                    "<script>var x = \"<p>no</p>\";</script></head>\n<body>\n  <p>One <b>bold</b> word&nbsp;here &amp; <br>there.</p>\n" +
                    "  <div>  <!-- note -->  </div>\n  <ul><li>First</li><li>Second <a href=\"x.html\">link</a></li></ul>\n</body></html>");
                var factory = new DocumentItemFactory();
                var file = FileOf(factory, input);
                var units = Parse(factory, file, SettingsUtil.CreateSettingsBundle());

                Assert.Equal(new[] { "Hello", "One <b>bold</b> word\u00a0here & <br>there.", "First", "Second <a href=\"x.html\">link</a>" }, units.Select(unit => unit.Source.ToString()));
                Assert.Equal(new[] { "title", "p", "li", "li" }, units.Select(unit => unit.Properties.Contexts.Contexts[0].ContextType));
                var segment = (ISegment)units[1].Source[0];
                var bold = segment.OfType<ITagPair>().Single();
                Assert.Equal("<b>", bold.StartTagProperties.TagContent);
                Assert.Equal("True", bold.StartTagProperties.Formatting["Bold"].StringValue);
                Assert.Equal("<br>", segment.OfType<IPlaceholderTag>().Single().Properties.TagContent);

                Write(factory, file, SettingsUtil.CreateSettingsBundle(), new OutputProps { OutputFilePath = output, ContentRestriction = ContentRestriction.Target }, units);

                // The lang attribute that names the source language names the target language.
                Assert.Equal("<!DOCTYPE html>\n<html lang=\"fr-FR\"><head><meta charset=\"utf-8\"><title>HELLO</title>" +
                    "<script>var x = \"<p>no</p>\";</script></head>\n<body>\n  <p>ONE <b>BOLD</b> WORD&nbsp;HERE &amp; <br>THERE.</p>\n" +
                    "  <div>  <!-- note -->  </div>\n  <ul><li>FIRST</li><li>SECOND <a href=\"x.html\">LINK</a></li></ul>\n</body></html>",
                    File.ReadAllText(output));
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        [Fact]
        public void TheParserFollowsTheRuleConditionsWhiteSpaceAndEntitySettingsAndTheWriterPutsUnreadEntitiesBack()
        {
            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            try
            {
                // A span with translate="no" is protected by a rule with a condition; pre keeps its
                // white space; &copy; is not read (a placeholder), &#169; is; the BOM goes and the
                // meta charset names the target encoding.
                File.WriteAllText(input, "<html><head><meta charset=\"utf-8\"></head><body><p>Made   by <span translate=\"no\">Acme</span> &copy; &#169;</p>" +
                    "<pre>a   b</pre></body></html>", new UTF8Encoding(true));
                var bundle = SettingsUtil.CreateSettingsBundle();
                var parserSettings = new HtmlParserSettings();
                parserSettings.Elements.Insert(0, new HtmlParserElement { Name = "span", TagType = RuleTagType.Inline, ContentProtection = ContentProtection.Protected, ConditionExpression = new ConditionExpression("@translate='no'") });
                parserSettings.SaveToSettingsBundle(bundle, "Html 5 2.0.0.0");
                var entities = new HtmlEntitySettings();
                entities.EntitySets["HtmlStandard"]["copy"].Read = false;
                entities.SaveToSettingsBundle(bundle, "Html 5 2.0.0.0");
                new WriterSettings { BomHandling = Utf8BomHandling.RemoveIfPresent }.SaveToSettingsBundle(bundle, "Html 5 2.0.0.0");

                var factory = new DocumentItemFactory();
                var file = FileOf(factory, input);
                var units = Parse(factory, file, bundle);
                Assert.Equal(new[] { "Made by <span translate=\"no\">Acme</span> &copy; \u00a9", "a   b" }, units.Select(unit => unit.Source.ToString()));
                Assert.Equal(2, ((ISegment)units[0].Source[0]).OfType<IPlaceholderTag>().Count());

                Write(factory, file, bundle, new OutputProps { OutputFilePath = output, Encoding = new Codepage(Encoding.GetEncoding(1252)) }, units);
                var written = File.ReadAllBytes(output);
                Assert.Equal((byte)'<', written[0]);
                Assert.Equal("<html><head><meta charset=\"windows-1252\"></head><body><p>MADE BY <span translate=\"no\">Acme</span> &copy; &copy;</p>" +
                    "<pre>A   B</pre></body></html>", Encoding.GetEncoding(1252).GetString(written));
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        [Fact]
        public void TheSnifferTakesTheEncodingFromTheByteOrderMarkOrTheMetaCharsetAndRefusesAFileWithoutHtml()
        {
            var path = Path.GetTempFileName();
            try
            {
                var builder = Create<IFileTypeComponentBuilder>("HtmlFileTypeComponentBuilder");
                var sniffer = builder.BuildFileSniffer("Sniffer");
                var reporter = new Reporter();

                File.WriteAllText(path, "<html lang=\"de-DE\"><head><meta charset=\"windows-1252\"></head></html>");
                var info = sniffer.Sniff(path, null, null, reporter, null);
                Assert.True(info.IsSupported);
                Assert.Equal(1252, info.DetectedEncoding.First.Encoding.CodePage);
                Assert.Equal(DetectionLevel.Explicit, info.DetectedEncoding.Second);
                Assert.Equal("de-DE", info.DetectedSourceLanguage.First.IsoAbbreviation);

                File.WriteAllText(path, "<!DOCTYPE html><meta charset=\"windows-1252\">", new UTF8Encoding(true));
                info = sniffer.Sniff(path, null, null, reporter, null);
                Assert.Equal(65001, info.DetectedEncoding.First.Encoding.CodePage);
                Assert.Equal(DetectionLevel.Certain, info.DetectedEncoding.Second);

                File.WriteAllText(path, "{\"a\": \"<b>not a page</b>\"}");
                Assert.False(sniffer.Sniff(path, null, null, reporter, null).IsSupported);
                Assert.Single(reporter.Messages);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ThePreviewAddsItsScriptAndStylesDropsLinksAndTurnsSegmentMarkersIntoSigElements()
        {
            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            try
            {
                var transcoder = new AnnotationTranscoder();
                File.WriteAllText(input, "<html><head><meta name=\"Generator\" content=\"x\"></head><body><p><a href=\"y.html\">" +
                    transcoder.Encode("GARLETOR/3DELIMITER1/GARLETOR") + "Hi" + transcoder.Encode("GARLETOR/-/3DELIMITER1/GARLETOR") + "</a></p></body></html>");
                new HtmlFileTypePreviewComponent().Transform(input, output);

                var html = File.ReadAllText(output);
                Assert.Contains("<sig name=\"3DELIMITER1\">Hi</sig>", html);
                Assert.DoesNotContain("href", html);
                Assert.DoesNotContain("content=\"x\"", html);
                Assert.Contains("window.external", html);
                Assert.Contains("<meta charset=\"UTF-8\">", html);
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
            }
        }

        [Fact]
        public void ThePreviewWithADependencyArchivePutsThePageInItsFolderBesideTheFilesAndZipsThemWithAManifest()
        {
            var input = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var archive = folder + ".zip";
            try
            {
                Directory.CreateDirectory(Path.Combine(folder, "pages"));
                File.WriteAllText(Path.Combine(folder, "pages", "site.css"), "p {}");
                System.IO.Compression.ZipFile.CreateFromDirectory(folder, archive);
                File.WriteAllText(input, "<p>Hi</p>");
                var bundle = (JsonSettingsBundle)SettingsUtil.CreateJsonSettingsBundle();
                bundle.GetSettingsGroup("Html 5_PreviewTypes").GetSetting<JObject>("Browser").Value = new JObject
                {
                    { "commonSettings", new JObject { { "outputRelativePath", "pages" } } },
                    { "files", new JObject { { "dependencyFileArchive", archive } } }
                };
                var component = new HtmlFileTypePreviewComponent();
                component.InitializeSettings(bundle, "Html 5", "Browser");
                component.Transform(input, output);

                using (var zip = System.IO.Compression.ZipFile.OpenRead(output))
                {
                    var page = zip.Entries.Single(entry => entry.Name.StartsWith("preview_")).FullName;
                    Assert.StartsWith("pages/", page);
                    Assert.Contains(zip.Entries, entry => entry.FullName == "pages/site.css");
                    using (var manifest = new StreamReader(zip.GetEntry("garletor_preview_manifest.json").Open()))
                    {
                        Assert.Equal(page, JObject.Parse(manifest.ReadToEnd()).Value<string>("main_preview_document_relative_path").Replace('\\', '/'));
                    }
                }
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
                File.Delete(archive);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TheEntityUpdaterTurnsOffTheZeroWidthJoinersOfEmbeddedHtmlAndTakesOnlyJsonBundles()
        {
            const string group = "Html Embedded Content 5 2.0.0.0";
            var bundle = SettingsUtil.CreateJsonSettingsBundle();
            var settings = new EmbeddedHtmlEntitySettings();
            settings.EntitySets["HtmlStandard"]["zwj"].Active = true;
            settings.EntitySets["HtmlStandard"]["zwj"].Read = true;
            settings.SaveToSettingsBundle(bundle, group);

            Html5EmbeddedContentDefaultEntitiesUpdater.ApplyConversionToSettingsBundle(bundle);

            var updated = new EmbeddedHtmlEntitySettings();
            updated.PopulateFromSettingsBundle(bundle, group);
            Assert.False(updated.EntitySets["HtmlStandard"]["zwj"].Active);
            Assert.False(updated.EntitySets["HtmlStandard"]["zwj"].Read);
            Assert.True(updated.EntitySets["HtmlStandard"]["nbsp"].Read);
            Assert.Throws<ArgumentException>(() => Html5EmbeddedContentDefaultEntitiesUpdater.ApplyConversionToSettingsBundle(SettingsUtil.CreateSettingsBundle()));
        }
        [Fact]
        public void TheEntitiesPageShowsTheSetsOfTheBundleAndSavesWhatIsChosen()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            var settings = new EmbeddedHtmlEntitySettings();
            settings.EntitySets["NonHtmlStandard"].Active = false;
            settings.SaveToSettingsBundle(bundle, "Html 5");
            using (var page = new EmbeddedProcessorEntitiesOptionsPage { DataSource = bundle, FileTypeConfigurationId = "Html 5" })
            {
                var sets = ((Control)page.GetControl()).Controls.OfType<CheckedListBox>().Single();
                Assert.True(sets.GetItemChecked(sets.Items.IndexOf("HtmlStandard")));
                Assert.False(sets.GetItemChecked(sets.Items.IndexOf("NonHtmlStandard")));

                sets.SetItemChecked(sets.Items.IndexOf("HtmlStandard"), false);
                page.Save();
            }

            var saved = new EmbeddedHtmlEntitySettings();
            saved.PopulateFromSettingsBundle(bundle, "Html 5");
            Assert.False(saved.EntitySets["HtmlStandard"].Active);
            Assert.False(saved.EntitySets["HtmlStandard"]["zwj"].Read);
        }
    }
}
