/*
 * Tests for the WinForms settings pages of the XML file types. One test checks that every settings
 * page id a file type lists is registered as a plug-in extension. The other tests seed a settings
 * bundle, attach a page to it through DataSource and FileTypeConfigurationId, and check a control
 * that shows a value from the bundle. They then edit controls found by name, call Save, and read
 * the bundle back through the matching settings class to check what was stored.
 */
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Tests;
using Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings;
using Garletor.FileTypeSupport.Filters.Xml.AemSites.WinUI.Whitespace;
using Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings;
using Garletor.FileTypeSupport.Filters.Xml.AuthorIt.WinUI.Detection;
using Garletor.FileTypeSupport.Filters.Xml.Core;
using Garletor.FileTypeSupport.Filters.Xml.Dita;
using Garletor.FileTypeSupport.Filters.Xml.Dita.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Dita.WinUI.Parser;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.NamespaceMapping;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.WinUI.Validation;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Xunit;

namespace Garletor.FileTypeSupport.XmlFilters.Tests
{
    /// <summary>The settings pages of the XML 2 file types, as the file types' builders offer them.</summary>
    public class XmlSettingsPageTests
    {
        /// <summary>
        /// Find searches all descendants of the control. It throws when no control has that name,
        /// and the cast throws when the control is of another type.
        /// </summary>
        static T Find<T>(Control control, string name) where T : Control => (T)control.Controls.Find(name, true)[0];

        [Fact]
        public void EachXmlFileTypeOffersOnlySettingsPagesThatThePluginsRegister()
        {
            using (var roundTrip = new FilterRoundTrip())
            {
                // These are the ids of every settings page registered by any loaded plug-in.
                var pages = PluginManager.DefaultPluginRegistry.GetExtensionPoint<FileTypeSettingsPageAttribute>().Extensions
                    .Select(extension => ((FileTypeSettingsPageAttribute)extension.ExtensionAttribute).Id).ToList();
                var types = new[] { "XML: Any v 2.0.0.0", "XML: DITA 1.3 v 2.0.0.0", "XML: Author-IT 1.2 v 2.0.0.0", "XML: XHTML 1.1 v 2.0.0.0", "AEM Sites XML 1.0.0" };

                foreach (var type in types)
                {
                    // Single fails when a type id is missing from the file type manager or occurs
                    // more than once.
                    var information = roundTrip.Manager.FileTypeDefinitions.Single(definition => definition.FileTypeInformation.FileTypeDefinitionId.Id == type).FileTypeInformation;
                    // Except leaves the page ids that no plug-in registers, and an empty result
                    // means each one has a page behind it.
                    Assert.Empty(information.WinFormSettingsPageIds.Except(pages));
                }
            }
        }

        [Fact]
        public void TheNamespaceMappingPageShowsTheBundlesPrefixesAndSavesAnAddedOne()
        {
            const string configuration = "XML: Any v 2.0.0.0";
            var bundle = SettingsUtil.CreateSettingsBundle();
            // The bundle is seeded with one prefix, so the grid has something to show before any
            // edit.
            new XmlNamespaceSettings { Namespaces = { new XmlNamespace("d", "urn:doc") } }.SaveToSettingsBundle(bundle, configuration);

            using (var page = new NamespaceMappingPage { DataSource = bundle, FileTypeConfigurationId = configuration })
            {
                var grid = Find<DataGridView>(page.Control, "namespacesGridView");
                // Row 0 is the seeded namespace, and cell 1 holds its URI.
                Assert.Equal("urn:doc", grid.Rows[0].Cells[1].Value);

                grid.Rows.Add("x", "urn:extra");
                // Unchecking this box is what makes the saved usage OverrideExisting.
                Find<CheckBox>(page.Control, "keepExistingCheckBox").Checked = false;
                page.Save();
            }

            var saved = new XmlNamespaceSettings();
            saved.PopulateFromSettingsBundle(bundle, configuration);
            // Both rows are saved in grid order, the seeded one first and the added one after it.
            Assert.Equal(new[] { "d=urn:doc", "x=urn:extra" }, saved.Namespaces.Select(ns => ns.Prefix + "=" + ns.Uri));
            Assert.Equal(NamespaceUsage.OverrideExisting, saved.NamespaceUsage);
        }

        [Fact]
        public void TheDitaParserRulesPageShowsTheDefaultRulesOfTheBundleAndSavesTheListWithoutARemovedOne()
        {
            const string configuration = "XML: DITA 1.3 v 2.0.0.0";
            var bundle = SettingsUtil.CreateSettingsBundle();
            // The defaults are written first, so the page lists the built-in rules.
            new DitaComponentBuilder().PopulateDefaultSettingsBundle(bundle, configuration);

            using (var page = new DitaParserRulesPage { DataSource = bundle, FileTypeConfigurationId = configuration })
            {
                var rules = Find<ListView>(page.Control, "rulesListView");
                var codeBlock = rules.Items.Cast<ListViewItem>().Single(item => item.Text == "//codeblock");
                // The second column shows the translate choice, "No" for code blocks.
                Assert.Equal("No", codeBlock.SubItems[1].Text);

                rules.Items.Remove(codeBlock);
                page.Save();
            }

            var saved = new DitaParserSettings();
            saved.PopulateFromSettingsBundle(bundle, configuration);
            // Removing the list item removes that rule from the saved list, while the other
            // default rules remain.
            Assert.DoesNotContain(saved.TranslateRules, rule => rule.XPathSelector == "//codeblock");
            Assert.Contains(saved.TranslateRules, rule => rule.XPathSelector == "//draft-comment");
            // The within-text rules, which the page never touched, are saved as well, with 35
            // entries.
            Assert.Equal(35, saved.WithinTextRules.Count);
        }

        [Fact]
        public void TheAuthorItDetectionPageShowsItsRootElementAndSavesAnAddedRule()
        {
            const string configuration = "XML: Author-IT 1.2 v 2.0.0.0";
            // The bundle is left empty, so the root element the page shows comes from the
            // settings' defaults.
            var bundle = SettingsUtil.CreateSettingsBundle();

            using (var page = new AuthorItFileTypeDetectionPage { DataSource = bundle, FileTypeConfigurationId = configuration })
            {
                Assert.Equal("AuthorIT", Find<ListView>(page.Control, "rulesListView").Items[0].Text);

                Find<TextBox>(page.Control, "ruleTextBox").Text = "urn:authorit";
                // Index 1 of the type box makes the added rule a namespace rather than a root
                // element name.
                Find<ComboBox>(page.Control, "typeComboBox").SelectedIndex = 1;
                Find<Button>(page.Control, "addButton").PerformClick();
                page.Save();
            }

            var saved = new AuthorItFileTypeDetectionSettings();
            saved.PopulateFromSettingsBundle(bundle, configuration);
            // The default root element name is saved alongside the new rule.
            Assert.Equal(new[] { "AuthorIT" }, saved.RootElementNames);
            Assert.Equal(new[] { "urn:authorit" }, saved.Namespaces);
        }

        [Fact]
        public void TheXhtmlValidationPageShowsTheBundlesChoicesAndSavesTheEditedOnes()
        {
            const string configuration = "XML: XHTML 1.1 v 2.0.0.0";
            var bundle = SettingsUtil.CreateSettingsBundle();
            // The seeded value lets the test check that the page shows it and that Save keeps it.
            new XhtmlValidationSettings { TreatAllWarningsAsParseErrors = true }.SaveToSettingsBundle(bundle, configuration);

            using (var page = new XhtmlValidationSettingsPage { DataSource = bundle, FileTypeConfigurationId = configuration })
            {
                Assert.True(Find<CheckBox>(page.Control, "warningsAsErrorsCheckBox").Checked);

                // Only the validate box is edited.
                Find<CheckBox>(page.Control, "validateCheckBox").Checked = true;
                page.Save();
            }

            var saved = new XhtmlValidationSettings();
            saved.PopulateFromSettingsBundle(bundle, configuration);
            Assert.True(saved.ValidateDuringFileDetection);
            // The setting that was not edited still holds its seeded value after Save.
            Assert.True(saved.TreatAllWarningsAsParseErrors);
        }

        [Fact]
        public void TheAemWhitespacePageShowsThatWhitespaceIsPreservedAndSavesAnotherChoice()
        {
            const string configuration = "AEM Sites XML 1.0.0";
            // The bundle is left empty, so the page starts from the default whitespace choice.
            var bundle = SettingsUtil.CreateSettingsBundle();

            using (var page = new AemSitesWhitespaceNormalizationPage { DataSource = bundle, FileTypeConfigurationId = configuration })
            {
                Assert.True(Find<RadioButton>(page.Control, "alwaysPreserveRadioButton").Checked);

                Find<RadioButton>(page.Control, "alwaysNormalizeRadioButton").Checked = true;
                page.Save();
            }

            var saved = new AemSitesWhitespaceSettings();
            saved.PopulateFromSettingsBundle(bundle, configuration);
            // The choice is stored as the string "AlwaysNormalize".
            Assert.Equal("AlwaysNormalize", saved.WhitespaceSetting);
        }
    }
}
