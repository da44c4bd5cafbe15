/*
 * Drives the embedded-content settings page for the PO configuration against a fresh settings
 * bundle. The page loads its settings from the bundle, the test edits them, and Save writes them
 * back. A new settings object read from the same bundle and configuration id then proves that the
 * edits persisted.
 */
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.PO.Settings;
using Garletor.FileTypeSupport.Filters.PO.WinUI;
using Xunit;

namespace Garletor.FileTypeSupport.Filters.Tests
{
    public class PoSettingsPageTests
    {
        const string Configuration = "PO files v 1.0.0.0";

        [Fact]
        public void TheEmbeddedContentPageEditsThePoFileTypesRules()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            // DataSource and FileTypeConfigurationId are set in the initializer, before GetControl
            // and Settings are read.
            using (var page = new CustomEmbeddedContentPage { DataSource = bundle, FileTypeConfigurationId = Configuration })
            {
                Assert.NotNull(page.GetControl());
                Assert.Equal(new[] { "garletor:field" }, page.Settings.StructureInfos);
                Assert.Contains(page.Settings.MatchRules, rule => rule.StartTagRegexValue == @"%\d+");

                // Removes the first default match rule. The asserts below expect it to be the one
                // whose start pattern begins with (\\{2})?, leaving four.
                page.Settings.MatchRules.RemoveAt(0);
                page.Settings.Enabled = false;
                // Save must come before the page is disposed, or the edits never reach the bundle.
                page.Save();
            }

            var saved = new EmbeddedContentProcessorSettings();
            saved.PopulateFromSettingsBundle(bundle, Configuration);
            Assert.False(saved.Enabled);
            Assert.Equal(4, saved.MatchRules.Count);
            Assert.DoesNotContain(saved.MatchRules, rule => rule.StartTagRegexValue.StartsWith(@"(\\{2})?", System.StringComparison.Ordinal));
        }
    }
}
