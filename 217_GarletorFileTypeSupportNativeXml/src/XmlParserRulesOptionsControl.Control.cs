/*
 * A WinForms list that edits the rules in XmlParserSettings. UpdateUI shows translate rules, then
 * within-text rules, one row each with the check box showing whether the rule is active.
 * UpdateSettings rebuilds both rule lists from the rows. Each row keeps its source rule in Tag so
 * that values the row doesn't hold carry over.
 */
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Lists the parser rules of the file type (XPath, what the rule says, on or off); rules can be switched off or
    /// removed, and <see cref="UpdateSettings"/> writes the list back in its order.
    /// </summary>
    public class XmlParserRulesOptionsControl : UserControl, IFileTypeSettingsAware<XmlParserSettings>
    {
        private readonly ListView _listViewRules = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true };
        private readonly Button _buttonRemoveRule = new Button { Dock = DockStyle.Bottom, Text = "Remove" };
        private XmlParserSettings _settings;

        public XmlParserRulesOptionsControl()
        {
            _listViewRules.Columns.Add("XPath", 300);
            _listViewRules.Columns.Add("Rule", 150);
            // The selected items are copied to a list first, because removing them shrinks
            // SelectedItems while it is being enumerated.
            _buttonRemoveRule.Click += (s, e) =>
            {
                foreach (ListViewItem item in _listViewRules.SelectedItems.Cast<ListViewItem>().ToList())
                {
                    _listViewRules.Items.Remove(item);
                }
            };
            // The fill-docked list is added before the bottom-docked button, so the button is laid
            // out first and the list takes the remaining space.
            Controls.Add(_listViewRules);
            Controls.Add(_buttonRemoveRule);
        }

        public ISettingsBundle SettingsBundle { get; set; }

        public FileTypeDefinitionId FileTypeDefintionId { get; set; }

        public XmlParserSettings Settings
        {
            get { return _settings; }
            set { _settings = value; UpdateUI(); }
        }

        public void UpdateUI()
        {
            // Clearing comes before the null check, so assigning null settings empties the list.
            _listViewRules.Items.Clear();
            if (_settings == null) return;
            foreach (XmlParserTranslateRule rule in _settings.ParserRules.TranslateRules)
            {
                var item = new XmlParserTranslateRuleListViewItem(rule.XPathSelector, rule.Translate);
                // Only the exact strings "yes" and "no" get their own label. Any other value, such
                // as "Yes" or null, shows as Inherit; within-text rules likewise show Inline only
                // for "yes".
                Fill(item, rule, rule.Translate == "yes" ? "Translate" : rule.Translate == "no" ? "Not translatable" : "Inherit");
            }
            foreach (XmlParserWithinTextRule rule in _settings.ParserRules.WithinTextRules)
            {
                var item = new XmlParserWithinTextRuleListViewItem(rule.XPathSelector, rule.WithinText);
                Fill(item, rule, rule.WithinText == "yes" ? "Inline" : "Structure");
            }
        }

        private void Fill(BaseXmlParserRuleListViewItem item, XmlParserRule rule, string description)
        {
            item.SubItems.Add(description);
            item.XmlContextProperties = rule.XmlContextProperties;
            item.AdvancedTagProperties = rule.AdvancedTagProperties;
            // A rule with no IsActive value counts as active. "YES" also counts because the test
            // ignores case; any other text leaves the row unchecked.
            item.Checked = rule.IsActive == null || rule.IsActive.ToLower() == "yes";
            item.Tag = rule;
            _listViewRules.Items.Add(item);
        }

        public void UpdateSettings()
        {
            if (_settings == null) return;
            _settings.ParserRules.TranslateRules.Clear();
            _settings.ParserRules.WithinTextRules.Clear();
            // Rows are written back in list order, translate rows to one list and within-text rows
            // to the other, so removed rows are dropped.
            foreach (BaseXmlParserRuleListViewItem item in _listViewRules.Items)
            {
                XmlParserRule rule;
                var translateItem = item as XmlParserTranslateRuleListViewItem;
                if (translateItem != null)
                {
                    var translateRule = new XmlParserTranslateRule(item.XPathSelector, translateItem.Translate, item.Checked ? "yes" : "no");
                    _settings.ParserRules.TranslateRules.Add(translateRule);
                    rule = translateRule;
                }
                else
                {
                    // Any row that isn't a translate row is cast to a within-text row; any other
                    // row type would throw InvalidCastException here.
                    var withinTextRule = new XmlParserWithinTextRule(item.XPathSelector, ((XmlParserWithinTextRuleListViewItem)item).WithinText, item.Checked ? "yes" : "no");
                    _settings.ParserRules.WithinTextRules.Add(withinTextRule);
                    rule = withinTextRule;
                }
                var original = (XmlParserRule)item.Tag;
                rule.XmlContextProperties = item.XmlContextProperties;
                rule.AdvancedTagProperties = item.AdvancedTagProperties;
                // TagPairFormatting and WhitespaceSetting come only from the source rule because
                // the row doesn't hold them. A row without a source rule keeps the new rule's own
                // values.
                if (original != null)
                {
                    rule.TagPairFormatting = original.TagPairFormatting;
                    rule.WhitespaceSetting = original.WhitespaceSetting;
                }
            }
        }
    }
}
