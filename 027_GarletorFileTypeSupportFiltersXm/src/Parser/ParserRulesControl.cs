/*
 * Shows the parser rules of the bound settings as one list, where each item's Tag holds its rule
 * object, and lets the user add, edit and remove them. Add and edit open ParserRuleForm through
 * ShowForm, which reopens the dialog until ValidateRule accepts the entry or the user cancels.
 * ValidateRule checks the XPath against the other listed rules and, through a prefix pattern,
 * against NamespaceSettings. Changes stay in the list until UpdateSettings splits the rule objects
 * back into translate and within-text rules.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.Parser
{
    /// <summary>
    /// Lists the parser rules of an XML file type: the translate rules (whether what an XPath selects is
    /// translated) and the within-text rules (whether an element is inline or structure), in the order they apply;
    /// rules are added, edited and removed through <see cref="ParserRuleForm"/>. <see cref="UpdateSettings"/> writes
    /// the list back.
    /// </summary>
    public class ParserRulesControl : UserControl, IFileTypeSettingsAware<XmlParserSettings>
    {
        /// <summary>
        /// Finds the prefix of each qualified name in an XPath. The prefix is a name that starts
        /// with a letter or underscore and is not preceded by a word character, dot, hyphen, @ or
        /// quote. It is followed by one colon and then a letter, underscore or *. In "//x:para/y:*"
        /// it finds x and y; in "child::para" the double colon matches nothing.
        /// </summary>
        private static readonly Regex PrefixRegex = new Regex(@"(?<![\w.\-@'""])(?<prefix>[A-Za-z_][\w.\-]*):(?!:)[A-Za-z_*]");
        private readonly ListView _rulesListView = new ListView { Name = "rulesListView", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = true };
        private readonly Button _addButton = new Button { Name = "addButton", Text = "Add..." };
        private readonly Button _editButton = new Button { Name = "editButton", Text = "Edit..." };
        private readonly Button _removeButton = new Button { Name = "removeButton", Text = "Remove" };
        private XmlParserSettings _settings;

        public ParserRulesControl()
        {
            _rulesListView.Columns.Add(WinUIResources.ParserRulesRuleColumn, 320);
            _rulesListView.Columns.Add(WinUIResources.ParserRulesTranslateColumn, 100);
            _rulesListView.Columns.Add(WinUIResources.ParserRulesTagTypeColumn, 100);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.Controls.AddRange(new Control[] { _addButton, _editButton, _removeButton });
            _addButton.Click += (sender, e) => AddRule();
            _editButton.Click += (sender, e) => EditSelectedRule();
            _rulesListView.DoubleClick += (sender, e) => EditSelectedRule();
            _removeButton.Click += (sender, e) => RemoveSelectedRules();
            Controls.Add(_rulesListView);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The namespace mapping of the file type; a rule whose prefix it does not map is refused.
        /// </summary>
        public XmlNamespaceSettings NamespaceSettings { get; set; }

        public XmlParserSettings Settings
        {
            get => _settings;
            set
            {
                _settings = value;
                UpdateUI();
            }
        }

        public void UpdateUI()
        {
            _rulesListView.Items.Clear();
            if (_settings == null)
            {
                return;
            }
            // All translate rules come first and then all within-text rules, each kind in its
            // stored order.
            foreach (var rule in _settings.TranslateRules)
            {
                _rulesListView.Items.Add(CreateItem(rule));
            }
            foreach (var rule in _settings.WithinTextRules)
            {
                _rulesListView.Items.Add(CreateItem(rule));
            }
        }

        /// <summary>
        /// Writes the listed rules back into the settings, in the order they are listed.
        /// </summary>
        public void UpdateSettings()
        {
            if (_settings == null)
            {
                return;
            }
            // The rules come from the items' Tags, not their text. Splitting by type keeps the
            // order within each kind but not between kinds, so after the next UpdateUI all
            // translate rules are listed first again.
            var rules = _rulesListView.Items.Cast<ListViewItem>().Select(item => (XmlParserRule)item.Tag).ToList();
            _settings.TranslateRules = rules.OfType<XmlParserTranslateRule>().ToList();
            _settings.WithinTextRules = rules.OfType<XmlParserWithinTextRule>().ToList();
        }

        /// <summary>
        /// Whether the rule can be added: its XPath is not empty, not the XPath of another rule of its kind, and names
        /// only mapped prefixes. Says why it cannot.
        /// </summary>
        public bool ValidateRule(XmlParserRule rule, XmlParserRule replaced, out string message)
        {
            message = null;
            if (string.IsNullOrWhiteSpace(rule.XPathSelector))
            {
                message = WinUIResources.XPathEmptyMessage;
            }
            else if (_rulesListView.Items.Cast<ListViewItem>().Select(item => (XmlParserRule)item.Tag)
                .Any(other => other != replaced && other.GetType() == rule.GetType() && other.XPathSelector == rule.XPathSelector))
            {
                message = WinUIResources.XPathRuleAlreadyExists;
            }
            else
            {
                // The first prefix found that no mapped namespace has is reported, and with no
                // NamespaceSettings every prefix counts as unmapped. For "//x:para" with only y
                // mapped, the message ends with "(x)".
                var unmapped = PrefixRegex.Matches(rule.XPathSelector).Cast<Match>().Select(match => match.Groups["prefix"].Value)
                    .FirstOrDefault(prefix => NamespaceSettings == null || NamespaceSettings.Namespaces.All(ns => ns.Prefix != prefix));
                if (unmapped != null)
                {
                    message = WinUIResources.DetectionXPathNamespaceMappingWarningMessage + " (" + unmapped + ")";
                }
            }
            return message == null;
        }

        private void AddRule()
        {
            using (var form = new ParserRuleForm(null))
            {
                if (ShowForm(form, null))
                {
                    _rulesListView.Items.Add(CreateItem(form.Rule));
                }
            }
        }

        private void EditSelectedRule()
        {
            // Editing needs exactly one selected item; with several selected, the button and
            // double-click do nothing.
            if (_rulesListView.SelectedItems.Count != 1)
            {
                return;
            }
            var item = _rulesListView.SelectedItems[0];
            var rule = (XmlParserRule)item.Tag;
            using (var form = new ParserRuleForm(rule))
            {
                if (ShowForm(form, rule))
                {
                    // The new item replaces the old one at the same index, so the rule keeps its
                    // place in the list.
                    _rulesListView.Items[item.Index] = CreateItem(form.Rule);
                }
            }
        }

        private bool ShowForm(ParserRuleForm form, XmlParserRule replaced)
        {
            // A modal form is hidden, not disposed, when ShowDialog returns, so a refused entry is
            // shown again with the user's input for correction; Cancel ends the loop with false.
            while (form.ShowDialog(this) == DialogResult.OK)
            {
                if (ValidateRule(form.Rule, replaced, out var message))
                {
                    return true;
                }
                MessageBox.Show(this, message, WinUIResources.XPathEmptyTitle);
            }
            return false;
        }

        private void RemoveSelectedRules()
        {
            // With nothing selected no question is asked; otherwise the selected rules are removed
            // only on a Yes answer.
            if (_rulesListView.SelectedItems.Count == 0
                || MessageBox.Show(this, WinUIResources.XPathRemoveOneOrMoreRules, WinUIResources.XPathRemoveOneOrMoreRulesTitle, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            // The selection is copied first because removing items changes SelectedItems while it
            // is being walked.
            foreach (var item in _rulesListView.SelectedItems.Cast<ListViewItem>().ToList())
            {
                _rulesListView.Items.Remove(item);
            }
        }

        private static ListViewItem CreateItem(XmlParserRule rule)
        {
            // The columns are XPath, translate value and tag type. Each kind gets an empty subitem
            // for the column it does not use, so the tag type always lands in the third column.
            var item = new ListViewItem(rule.XPathSelector) { Tag = rule };
            if (rule is XmlParserTranslateRule translateRule)
            {
                item.SubItems.Add(TranslateText(translateRule.Translate));
                item.SubItems.Add(string.Empty);
            }
            else
            {
                item.SubItems.Add(string.Empty);
                item.SubItems.Add(((XmlParserWithinTextRule)rule).WithinText == "yes" ? WinUIResources.TagTypeInline : WinUIResources.TagTypeStructure);
            }
            return item;
        }

        internal static string TranslateText(string translate)
        {
            switch (translate)
            {
                case "yes":
                    return WinUIResources.TranslateRuleYes;
                case "no":
                    return WinUIResources.TranslateRuleNo;
                // Any value other than "yes" or "no", null included, shows as inherit.
                default:
                    return WinUIResources.TranslateRuleInherit;
            }
        }
    }
}
