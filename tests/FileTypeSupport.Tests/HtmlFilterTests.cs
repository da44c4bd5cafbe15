/*
 * Exercises the HTML filter from outside, through its sniffer, its preview component, a
 * settings-bundle converter and the entities options page. Each test writes its input to temporary
 * files, drives one component and checks what comes out. The `finally` blocks delete those files
 * even when an assertion fails. Internal types are reached through `Create`, which builds them by
 * reflection instead of naming them directly.
 */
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
        /// <summary>
        /// Looks the type up by full name in the assembly that holds
        /// `HtmlFileTypePreviewComponent`. Passing `true` lets `Activator` use a non-public
        /// constructor. If the name is wrong, `GetType` returns null and `CreateInstance` throws.
        /// The cast throws if the type does not implement `T`.
        /// </summary>
        static T Create<T>(string name) => (T)Activator.CreateInstance(typeof(HtmlFileTypePreviewComponent).Assembly.GetType("Garletor.FileTypeSupport.Filters.Html." + name), true);

        /// <summary>
        /// Keeps only the message text and drops level and location. The tests can then count
        /// reports and compare texts.
        /// </summary>
        class Reporter : INativeTextLocationMessageReporter
        {
            public readonly List<string> Messages = new List<string>();
            public void ReportMessage(object source, string sourceName, ErrorLevel level, string message, string locationDescription) => Messages.Add(message);
            public void ReportMessage(object source, string origin, ErrorLevel level, string message, NativeTextLocation fromLocation, NativeTextLocation uptoLocation) => Messages.Add(message);
        }

        [Fact]
        public void TheSnifferTakesTheEncodingFromTheByteOrderMarkOrTheMetaCharsetAndRefusesAFileWithoutHtml()
        {
            // `GetTempFileName` creates an empty file. All three cases below overwrite this one
            // path.
            var path = Path.GetTempFileName();
            try
            {
                var sniffer = Create<INativeFileSniffer>("Sniffer.HtmlFileSniffer");
                var reporter = new Reporter();

                // `WriteAllText` without an encoding writes UTF-8 with no byte order mark. The
                // encoding can therefore only come from the meta charset, and the language from
                // the `lang` attribute.
                File.WriteAllText(path, "<html lang=\"de-DE\"><head><meta charset=\"windows-1252\"></head></html>");
                var info = sniffer.Sniff(path, null, null, reporter, null);
                Assert.True(info.IsSupported);
                Assert.Equal(1252, info.DetectedEncoding.First.Encoding.CodePage);
                // `Explicit` is the level expected for a charset declared in the markup; the byte
                // order mark case below expects `Certain`.
                Assert.Equal(DetectionLevel.Explicit, info.DetectedEncoding.Second);
                Assert.Equal("de-DE", info.DetectedSourceLanguage.First.IsoAbbreviation);

                // `UTF8Encoding(true)` writes a byte order mark. The assertions expect it to win
                // over the conflicting meta charset: code page 65001, which is UTF-8, at level
                // `Certain`.
                File.WriteAllText(path, "<!DOCTYPE html><meta charset=\"windows-1252\">", new UTF8Encoding(true));
                info = sniffer.Sniff(path, null, null, reporter, null);
                Assert.Equal(65001, info.DetectedEncoding.First.Encoding.CodePage);
                Assert.Equal(DetectionLevel.Certain, info.DetectedEncoding.Second);

                // Markup that appears only inside a JSON string value is expected to be refused.
                File.WriteAllText(path, "{\"a\": \"<b>not a page</b>\"}");
                Assert.False(sniffer.Sniff(path, null, null, reporter, null).IsSupported);
                // The same reporter collects messages across all three sniffs. `Single` therefore
                // also proves the two supported files reported nothing.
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
                // The encoded opening and closing markers wrap "Hi" inside a link. The closing
                // marker differs from the opening one only by "-/". The middle part, 3DELIMITER1,
                // is what the test expects as the `sig` element's name.
                File.WriteAllText(input, "<html><head><meta name=\"Generator\" content=\"x\"></head><body><p><a href=\"y.html\">" +
                    transcoder.Encode("GARLETOR/3DELIMITER1/GARLETOR") + "Hi" + transcoder.Encode("GARLETOR/-/3DELIMITER1/GARLETOR") + "</a></p></body></html>");
                new HtmlFileTypePreviewComponent().Transform(input, output);

                var html = File.ReadAllText(output);
                Assert.Contains("<sig name=\"3DELIMITER1\">Hi</sig>", html);
                // The link target and the Generator meta content must both be gone from the
                // output. A script using `window.external` and a UTF-8 charset meta must have been
                // added.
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
            // A GUID folder name keeps parallel runs apart. The archive sits beside the folder
            // with the same name plus ".zip".
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var archive = folder + ".zip";
            try
            {
                Directory.CreateDirectory(Path.Combine(folder, "pages"));
                File.WriteAllText(Path.Combine(folder, "pages", "site.css"), "p {}");
                // `CreateFromDirectory` stores entries relative to the folder, so the stylesheet
                // becomes the archive entry "pages/site.css".
                System.IO.Compression.ZipFile.CreateFromDirectory(folder, archive);
                File.WriteAllText(input, "<p>Hi</p>");
                var bundle = (JsonSettingsBundle)SettingsUtil.CreateJsonSettingsBundle();
                // The group and key match the ids passed to `InitializeSettings` below. Under
                // them, `outputRelativePath` names the page's folder and `dependencyFileArchive`
                // names the zip to merge in.
                bundle.GetSettingsGroup("Html 5_PreviewTypes").GetSetting<JObject>("Browser").Value = new JObject
                {
                    { "commonSettings", new JObject { { "outputRelativePath", "pages" } } },
                    { "files", new JObject { { "dependencyFileArchive", archive } } }
                };
                var component = new HtmlFileTypePreviewComponent();
                component.InitializeSettings(bundle, "Html 5", "Browser");
                // With an archive configured, the output checked below is a zip, not a page.
                component.Transform(input, output);

                using (var zip = System.IO.Compression.ZipFile.OpenRead(output))
                {
                    // `Single` requires exactly one entry whose name starts with "preview_". Its
                    // full path must lie under the configured "pages" folder, next to the
                    // stylesheet taken from the archive.
                    var page = zip.Entries.Single(entry => entry.Name.StartsWith("preview_")).FullName;
                    Assert.StartsWith("pages/", page);
                    Assert.Contains(zip.Entries, entry => entry.FullName == "pages/site.css");
                    using (var manifest = new StreamReader(zip.GetEntry("garletor_preview_manifest.json").Open()))
                    {
                        // The manifest may write the path with backslashes. It is normalized to
                        // '/' so it compares with `FullName`, which uses forward slashes.
                        Assert.Equal(page, JObject.Parse(manifest.ReadToEnd()).Value<string>("main_preview_document_relative_path").Replace('\\', '/'));
                    }
                }
            }
            finally
            {
                File.Delete(input);
                File.Delete(output);
                File.Delete(archive);
                // The recursive delete removes the folder together with "pages/site.css".
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TheEntityUpdaterTurnsOffTheZeroWidthJoinersOfEmbeddedHtmlAndTakesOnlyJsonBundles()
        {
            // The same versioned group name is used to save, convert and read back, so all three
            // steps touch one group.
            const string group = "Html Embedded Content 5 2.0.0.0";
            var bundle = SettingsUtil.CreateJsonSettingsBundle();
            var settings = new EmbeddedHtmlEntitySettings();
            // Both flags on "zwj" are switched on first, so the assertions can show the converter
            // turned them off.
            settings.EntitySets["HtmlStandard"]["zwj"].Active = true;
            settings.EntitySets["HtmlStandard"]["zwj"].Read = true;
            settings.SaveToSettingsBundle(bundle, group);

            Html5EmbeddedContentDefaultEntitiesUpdater.ApplyConversionToSettingsBundle(bundle);

            var updated = new EmbeddedHtmlEntitySettings();
            updated.PopulateFromSettingsBundle(bundle, group);
            Assert.False(updated.EntitySets["HtmlStandard"]["zwj"].Active);
            Assert.False(updated.EntitySets["HtmlStandard"]["zwj"].Read);
            // "nbsp" is still readable after conversion, so the converter is expected to touch
            // only the zero-width joiner.
            Assert.True(updated.EntitySets["HtmlStandard"]["nbsp"].Read);
            // `CreateSettingsBundle` gives a bundle that is not the JSON kind. The converter is
            // expected to reject it with `ArgumentException`.
            Assert.Throws<ArgumentException>(() => Html5EmbeddedContentDefaultEntitiesUpdater.ApplyConversionToSettingsBundle(SettingsUtil.CreateSettingsBundle()));
        }
        [Fact]
        public void TheEntitiesPageShowsTheSetsOfTheBundleAndSavesWhatIsChosen()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            var settings = new EmbeddedHtmlEntitySettings();
            // One set is deactivated before saving, so the page has one checked and one unchecked
            // set to show.
            settings.EntitySets["NonHtmlStandard"].Active = false;
            settings.SaveToSettingsBundle(bundle, "Html 5");
            using (var page = new EmbeddedProcessorEntitiesOptionsPage { DataSource = bundle, FileTypeConfigurationId = "Html 5" })
            {
                // The sets are expected in the only `CheckedListBox` among the page control's
                // direct children, listed by set name.
                var sets = ((Control)page.GetControl()).Controls.OfType<CheckedListBox>().Single();
                Assert.True(sets.GetItemChecked(sets.Items.IndexOf("HtmlStandard")));
                Assert.False(sets.GetItemChecked(sets.Items.IndexOf("NonHtmlStandard")));

                // Unchecking changes only the list. `Save` is what writes the choice into the
                // bundle, before `using` disposes the page.
                sets.SetItemChecked(sets.Items.IndexOf("HtmlStandard"), false);
                page.Save();
            }

            var saved = new EmbeddedHtmlEntitySettings();
            saved.PopulateFromSettingsBundle(bundle, "Html 5");
            Assert.False(saved.EntitySets["HtmlStandard"].Active);
            // The read-back also checks the "zwj" entity's `Read` flag in the now inactive set.
            Assert.False(saved.EntitySets["HtmlStandard"]["zwj"].Read);
        }
    }
}
