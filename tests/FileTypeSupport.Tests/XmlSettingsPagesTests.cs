/*
 * Checks the XML file type's Windows Forms settings pages against a settings bundle. Each test
 * makes a fresh bundle and sometimes stores settings in it first. It then binds a page to the
 * bundle and finds that page's controls by type through AllControls, changes them as a user would,
 * and calls Save. Once the page is disposed, the test loads a new settings object from the same
 * bundle and configuration id, so it checks what was stored and not what the page still shows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Native.Xml.WinUI;
using Xunit;

namespace Garletor.FileTypeSupport.Tests
{
    public class XmlSettingsPagesTests
    {
        /// <summary>
        /// Key under which every test stores and reads its settings; a page and the settings object
        /// read afterwards must use the same id, or the read would not see the saved values.
        /// </summary>
        const string Configuration = "XML: Any v 1.2.0.0";

        /// <summary>
        /// Walks the tree depth first, yielding each child before its own descendants and leaving
        /// out the root, so a page holding a panel with a combo box yields the panel and then the
        /// combo box.
        /// </summary>
        static IEnumerable<Control> AllControls(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(AllControls(child)));

        [Fact]
        public void TheWriterPageShowsTheBundlesChoicesSavesTheChangedOneAndShowsTheDefaultsOnReset()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            // A non-default choice is stored before the page opens, so the first assertion can
            // only pass if the page loads it from the bundle.
            new XmlWriterSettings { WriteUtf8Bom = "RemoveIfPresent" }.SaveToSettingsBundle(bundle, Configuration);

            using (var page = new WriterOptionsPage { DataSource = bundle, FileTypeConfigurationId = Configuration })
            {
                var combos = AllControls(page.Control).OfType<ComboBox>().ToList();
                // Each combo box is picked by an item that only it offers; Single throws if none
                // or more than one matches.
                var bom = combos.Single(combo => combo.Items.Contains("Preserve"));
                var xmlLang = combos.Single(combo => combo.Items.Contains("DoNotChange"));
                Assert.Equal("RemoveIfPresent", bom.SelectedItem);
                xmlLang.SelectedItem = "DoNotChange";
                // Save runs before ResetToDefaults, so the bundle keeps RemoveIfPresent while the
                // reset only changes what the combo box shows; the final check proves an unsaved
                // reset is not stored.
                page.Save();
                page.ResetToDefaults();
                Assert.Equal("Preserve", bom.SelectedItem);
            }
            var saved = new XmlWriterSettings();
            saved.PopulateFromSettingsBundle(bundle, Configuration);
            Assert.Equal(new[] { "RemoveIfPresent", "DoNotChange" }, new[] { saved.WriteUtf8Bom, saved.XmlLangSetting });
        }

        [Fact]
        public void TheDocBookDetectionPageShowsItsOwnDefaultsAndSavesTheEditedRootElements()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            using (var page = new DocBookFileSnifferOptionsPage { DataSource = bundle, FileTypeConfigurationId = Configuration })
            {
                var boxes = AllControls(page.Control).OfType<TextBox>().ToList();
                // One text box must hold exactly "book", separate from the list of root elements
                // that follows.
                Assert.Contains(boxes, box => box.Text == "book");
                var roots = boxes.Single(box => box.Lines.SequenceEqual(new[] { "book", "article" }));
                // The padded and empty lines check that saving trims each name and drops blanks,
                // so the stored names read back as "book" and "chapter".
                roots.Lines = new[] { "book", " chapter ", "" };
                page.Save();
            }
            var saved = new DocBookFileSnifferSettings();
            saved.PopulateFromSettingsBundle(bundle, Configuration);
            Assert.Equal(new[] { "book", "chapter" }, saved.RootElementNames.Names);
        }

        [Fact]
        public void TheParserRulesPageListsTheFileTypesRulesAndSavesARuleSwitchedOffAndOneRemoved()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            using (var page = new DocBookParserRulesOptionsPage { DataSource = bundle, FileTypeConfigurationId = Configuration })
            {
                // This page hands out its control through GetControl, which returns object, hence
                // the cast.
                var control = (Control)page.GetControl();
                var rules = AllControls(control).OfType<ListView>().Single();
                // Rows are keyed by their first column, the XPath selector; ToDictionary would
                // throw if two rows shared a selector.
                var row = rules.Items.Cast<ListViewItem>().ToDictionary(item => item.Text);
                // The second column shows the kind of rule, for example "Inline" for a rule kept
                // within the text.
                Assert.Equal("Not translatable", row["//programlisting"].SubItems[1].Text);
                Assert.Equal("Inline", row["//emphasis"].SubItems[1].Text);
                // Clearing the check box switches the rule off, which is stored as IsActive "no".
                row["//emphasis"].Checked = false;
                Assert.NotEqual(System.IntPtr.Zero, rules.Handle); // a selection needs the list's window, as on screen
                row["//screen"].Selected = true;
                // The control has exactly one button; clicking it with the //screen row selected
                // removes that rule, so the stored translate rules no longer contain it.
                AllControls(control).OfType<Button>().Single().PerformClick();
                page.Save();
            }
            var saved = new DocBookParserSettings();
            saved.PopulateFromSettingsBundle(bundle, Configuration);
            Assert.Equal("no", saved.ParserRules.WithinTextRules.Single(rule => rule.XPathSelector == "//emphasis").IsActive);
            Assert.DoesNotContain(saved.ParserRules.TranslateRules, rule => rule.XPathSelector == "//screen");
            // A rule the test did not touch keeps its "yes" after the save.
            Assert.Equal("yes", saved.ParserRules.TranslateRules.Single(rule => rule.XPathSelector == "//programlisting").IsActive);
        }

        [Fact]
        public void TheNamespacesPageOpensWithItsLaidOutChoicesAndSavesTheOneChosen()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            using (var page = new XmlParserNamespaceOptionsPage { DataSource = bundle, FileTypeConfigurationId = Configuration })
            {
                // Radio buttons are keyed by control name, so the checks below do not depend on
                // their order on screen.
                var choices = AllControls(page.Control).OfType<RadioButton>().ToDictionary(choice => choice.Name);
                // With an empty bundle, the page starts on the document's own namespace
                // declarations.
                Assert.True(choices["_radioButton_UseDocumentDeclarations"].Checked);
                Assert.All(choices.Values, choice => Assert.NotEqual("", choice.Text));
                // The page also carries exactly one list view, laid out with two columns.
                Assert.Equal(2, AllControls(page.Control).OfType<ListView>().Single().Columns.Count);
                choices["_radioButton_UseUserDeclarations"].Checked = true;
                page.Save();
            }
            var saved = new XmlParserNamespaceSettings();
            saved.PopulateFromSettingsBundle(bundle, Configuration);
            Assert.Equal(XmlParserSettings.NamespaceUse.UseUserDeclarations, saved.NamespaceUsage);
        }

        [Fact]
        public void TheQuickInsertsPageOffersTheElementsOfInlineRulesOnlyAndTheAttributesOfAllRules()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            var parser = new XmlParserSettings();
            parser.ParserRules.WithinTextRules.Add(new XmlParserWithinTextRule("//p/span[@class='x']", "yes", "yes"));
            parser.ParserRules.WithinTextRules.Add(new XmlParserWithinTextRule("//para", "no", "yes"));
            parser.ParserRules.WithinTextRules.Add(new XmlParserWithinTextRule("//*", "yes", "yes"));
            parser.ParserRules.WithinTextRules.Add(new XmlParserWithinTextRule("//img/@src", "yes", "yes"));
            parser.ParserRules.TranslateRules.Add(new XmlParserTranslateRule("//@alt", "yes", "yes"));
            parser.SaveToSettingsBundle(bundle, Configuration);

            using (var page = new XmlQuickTagsSettingsPage { DataSource = bundle, FileTypeConfigurationId = Configuration })
            {
                // The elements are read from the bundle only when the page is activated, so
                // Elements is checked after this call.
                page.OnActivate();
                Assert.Equal(new[] { "span", "span" }, page.Elements.Select(element => element.Name));
                Assert.Equal(new[] { true, false }, page.Elements.Select(element => element.IsStandalone));
                Assert.Equal(new[] { "src", "alt" }, page.Elements[0].ValidAttributes.Select(attribute => attribute.Name));
            }
        }

        [Fact]
        public void TheXhtmlEntitiesPageShowsTheHtmlSetOnAndSavesItSwitchedOff()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            // The entity set is identified by the enum value's text, which is also the item shown
            // in the list and the key in EntitySets.
            string html = EntitySetBuilder.WellKnownEntitySetNames.HtmlStandard.ToString();
            using (var page = new XHTMLEntitiesOptionsPage { DataSource = bundle, FileTypeConfigurationId = Configuration })
            {
                var sets = AllControls(page.Control).OfType<CheckedListBox>().Single();
                // IndexOf returns -1 if the item is missing, and GetItemChecked would then throw
                // instead of failing the assertion.
                int index = sets.Items.IndexOf(html);
                Assert.True(sets.GetItemChecked(index));
                sets.SetItemChecked(index, false);
                page.Save();
            }
            var saved = new XHTMLEntitySettings();
            saved.PopulateFromSettingsBundle(bundle, Configuration);
            Assert.False(saved.EntitySets[html].Active);
            // Only the set that was cleared changes; the default XML entity set stays active after
            // the save.
            Assert.True(saved.EntitySets[EntitySetBuilder.WellKnownEntitySetNames.DefaultXMLEntitySet.ToString()].Active);
        }

        [Fact]
        public void TheEmbeddedContentPageOffersTheSubContentFileTypesAndSavesTheChosenOne()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            // The listed configuration ids are the choices the page offers; OnActivate fills the
            // page from them and from the bundle.
            using (var page = new SubContentOptionsPage { DataSource = bundle, FileTypeConfigurationId = Configuration,
                       SubContentFileTypeConfigurationIds = new List<string> { "Html 5 2.0.0.0", "Markdown 1.0.0.0" } })
            {
                page.OnActivate();
                var controls = AllControls(page.Control).ToList();
                // The page holds exactly one combo box, one check box and one text box, so Single
                // finds each of them.
                controls.OfType<ComboBox>().Single().SelectedItem = "Markdown 1.0.0.0";
                controls.OfType<CheckBox>().Single().Checked = true;
                controls.OfType<TextBox>().Single().Text = "//code";
                page.Save();
            }
            var saved = new XmlSubContentSettings();
            saved.PopulateFromSettingsBundle(bundle, Configuration);
            // Object arrays are compared element by element with Equals, so the boxed true and the
            // strings are compared by value.
            Assert.Equal(new object[] { true, "//code", "Markdown 1.0.0.0" }, new object[] { saved.EnableSubContent, saved.SubContentXPath, saved.SubContentFileTypeConfigurationId });
        }

        [Fact]
        public void ThePreviewPageShowsTheSavedStyleSheetAndSavesNoneAfterAReset()
        {
            var bundle = SettingsUtil.CreateSettingsBundle();
            var preview = new PreviewSettings();
            // Only the file name of the stored path, "page.xsl", is expected in the page's text
            // box.
            preview.BaseTransform = new Garletor.FileTypeSupport.Framework.Core.Settings.DependencyFile { Filename = "/styles/page.xsl", File = "<xsl:stylesheet/>" };
            preview.SaveToSettingsBundle(bundle, Configuration);

            using (var page = new PreviewOptionsPage { DataSource = bundle, FileTypeConfigurationId = Configuration })
            {
                var name = AllControls(page.Control).OfType<TextBox>().Single();
                Assert.Equal("page.xsl", name.Text);
                // The reset clears the name, and saving after it stores no transform, so
                // BaseTransform reads back as null.
                page.ResetToDefaults();
                Assert.Equal("", name.Text);
                page.Save();
            }
            var saved = new PreviewSettings();
            saved.PopulateFromSettingsBundle(bundle, Configuration);
            Assert.Null(saved.BaseTransform);
        }
    }
}
