/*
 * Tests two WinForms settings pages of the ODF filter against a settings bundle under the
 * configuration id "Odp". A page shows the bundle's values once DataSource and
 * FileTypeConfigurationId are set, writes back on Save, rereads on Refresh, and shows defaults on
 * ResetToDefaults without saving them. Controls are found by type in page.Control, so each test
 * expects exactly one control of each type it looks up, and buttons are told apart by their text.
 */
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Odf.Settings;
using Garletor.FileTypeSupport.Filters.Odf.WinUI;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class OdfSettingsPagesTests
    {
        const string Configuration = "Odp";

        [Fact]
        public void ThePresentationPageShowsTheBundlesChoiceSavesTheNewOneAndShowsItAgainOnRefresh()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            new OdfSettings { DocumentPropertiesExtractMode = DocumentPropertiesExtractMode.ExtractAll }.SaveToSettingsBundle(bundle, Configuration);

            using (var page = new OdpSettingsPage { DataSource = bundle, FileTypeConfigurationId = Configuration })
            {
                var combo = page.Control.Controls.OfType<ComboBox>().Single();
                Assert.Equal("All properties", combo.SelectedItem.ToString());
                // Index 0 is the item that saves as DoNotExtract, as the assertion after Save
                // shows.
                combo.SelectedIndex = 0;
                page.Save();
                var saved = new OdfSettings();
                saved.PopulateFromSettingsBundle(bundle, Configuration);
                Assert.Equal(DocumentPropertiesExtractMode.DoNotExtract, saved.DocumentPropertiesExtractMode);

                // Changes the bundle behind the page, so Refresh must reread it to show "All
                // properties" again.
                new OdfSettings { DocumentPropertiesExtractMode = DocumentPropertiesExtractMode.ExtractAll }.SaveToSettingsBundle(bundle, Configuration);
                page.Refresh();
                Assert.Equal("All properties", combo.SelectedItem.ToString());
                // ResetToDefaults only changes what the page shows; nothing is saved after it.
                page.ResetToDefaults();
                Assert.Equal("Standard properties", combo.SelectedItem.ToString());
            }
        }

        [Fact]
        public void TheStylesPageListsTheBundlesStylesAddsAndRemovesThemAndSavesTheirTagKinds()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            var stored = new UserSettingsNonTranslatableStyles();
            stored.AddStyleMappingRule("Code", TagProperty.Structure);
            stored.SaveToSettingsBundle(bundle, Configuration);

            // The control is hosted on a shown form, because Button.PerformClick does nothing
            // unless the button can be selected, which needs it to be visible.
            using (var form = new Form())
            using (var page = new NonTranslatableStylesPage { DataSource = bundle, FileTypeConfigurationId = Configuration })
            {
                form.Controls.Add(page.Control);
                form.Show();
                var list = page.Control.Controls.OfType<ListView>().Single();
                Assert.Equal(new[] { "Code", "Structure" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(item => item.Text));

                // The style name is typed with surrounding spaces; the saved rule holds "Keyword",
                // so the page trims the text and adds the style as Inline.
                page.Control.Controls.OfType<TextBox>().Single().Text = " Keyword ";
                page.Control.Controls.OfType<Button>().Single(button => button.Text == "Add").PerformClick();
                // Items[0] is still "Code", because the new style is placed after it; removing
                // "Code" leaves only "Keyword".
                list.Items[0].Selected = true;
                page.Control.Controls.OfType<Button>().Single(button => button.Text == "Remove").PerformClick();
                Assert.Equal(new[] { "Keyword" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));
                page.Save();

                // The reset empties the list after the Save, so the bundle read below still holds
                // "Keyword" as an Inline rule.
                page.ResetToDefaults();
                Assert.Empty(list.Items);
            }

            var saved = new UserSettingsNonTranslatableStyles();
            saved.PopulateFromSettingsBundle(bundle, Configuration);
            var rule = saved.NonTranslatableStyleMappingRules.Single();
            Assert.Equal(("Keyword", TagProperty.Inline), (rule.StyleName, rule.TagProperty));
        }
    }
}
