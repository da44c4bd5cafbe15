/*
 * Shows the five kinds of detection rule of the bound settings as one list and writes the list
 * back into them. Setting Settings fills the list through UpdateUI, while the add and remove
 * buttons change only the list, so nothing reaches the settings until UpdateSettings runs. Each
 * list item carries the index of its rule type in its Tag, and that index picks both the type name
 * shown and the settings list the rule goes back to.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.Detection
{
    /// <summary>
    /// Lists the detection rules of an XML file type, each with its type; a rule is added from the name and type
    /// boxes below the list, and selected rules are removed. <see cref="UpdateSettings"/> writes the list back.
    /// </summary>
    public class DetectionSettingsControl : UserControl, IFileTypeSettingsAware<FileTypeDetectionSettings>
    {
        private readonly ListView _rulesListView = new ListView { Name = "rulesListView", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
        private readonly TextBox _ruleTextBox = new TextBox { Name = "ruleTextBox", Dock = DockStyle.Fill };
        private readonly ComboBox _typeComboBox = new ComboBox { Name = "typeComboBox", Dock = DockStyle.Right, Width = 160, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button _addButton = new Button { Name = "addButton", Dock = DockStyle.Right, Text = WinUIResources.DetectionAddRuleButton };
        private readonly Button _removeButton = new Button { Name = "removeButton", Dock = DockStyle.Bottom, Text = WinUIResources.DetectionRemoveRuleBtn };
        /// <summary>
        /// The order of these names must match the order of the lists RuleLists returns, because a
        /// rule's type index is used against both arrays: index 2 is the DOCTYPE name here and
        /// DocTypeNames there.
        /// </summary>
        private readonly string[] _ruleTypes =
        {
            WinUIResources.DetectionRootElementType,
            WinUIResources.DetectionNamespaceDeclaration,
            WinUIResources.DetectionDoctypeDeclarationType,
            WinUIResources.DetectionSchemaLocationType,
            WinUIResources.DetectionXpathRuleType
        };
        private FileTypeDetectionSettings _settings;

        public DetectionSettingsControl()
        {
            _rulesListView.Columns.Add(WinUIResources.DetectionRuleColumnName, 300);
            _rulesListView.Columns.Add(WinUIResources.DetectionTypeColumnName, 160);
            _typeComboBox.Items.AddRange(_ruleTypes);
            // With the drop-down list style and index 0 preset, a type is always selected, so
            // AddRule gets an index from 0 to 4.
            _typeComboBox.SelectedIndex = 0;
            var addPanel = new Panel { Dock = DockStyle.Bottom, Height = 26 };
            addPanel.Controls.Add(_ruleTextBox);
            addPanel.Controls.Add(_typeComboBox);
            addPanel.Controls.Add(_addButton);
            _addButton.Click += (sender, e) => AddRule(_ruleTextBox.Text.Trim(), _typeComboBox.SelectedIndex);
            _removeButton.Click += (sender, e) =>
            {
                // The selection is copied first because removing items changes SelectedItems while
                // it is being walked.
                foreach (var item in _rulesListView.SelectedItems.Cast<ListViewItem>().ToList())
                {
                    _rulesListView.Items.Remove(item);
                }
            };
            Controls.Add(_rulesListView);
            Controls.Add(addPanel);
            Controls.Add(_removeButton);
        }

        public FileTypeDetectionSettings Settings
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
            // Clearing first lets this run again on reset or refresh without doubling items; with
            // no settings the list stays empty.
            _rulesListView.Items.Clear();
            if (_settings == null)
            {
                return;
            }
            var lists = RuleLists(_settings);
            for (var type = 0; type < lists.Length; type++)
            {
                foreach (var rule in lists[type])
                {
                    AddItem(rule, type);
                }
            }
        }

        /// <summary>
        /// Writes the listed rules back into the settings, each into the list of its type.
        /// </summary>
        public void UpdateSettings()
        {
            if (_settings == null)
            {
                return;
            }
            var lists = RuleLists(_settings);
            // Every list RuleLists gives is emptied before the listed rules are added back, so a
            // rule removed in the control is not added again; with no settings nothing is written.
            foreach (var list in lists)
            {
                list.Clear();
            }
            foreach (ListViewItem item in _rulesListView.Items)
            {
                // The Tag set in AddItem picks the list: an item tagged 3 goes to SchemaLocations.
                lists[(int)item.Tag].Add(item.Text);
            }
        }

        private void AddRule(string rule, int type)
        {
            // The click handler trims the text, so a name of only spaces counts as empty and is
            // refused with a message.
            if (rule.Length == 0)
            {
                MessageBox.Show(this, WinUIResources.DetectionSetNameForDetectionRule, WinUIResources.DetectionErrorDetectedInInputTitle);
                return;
            }
            // A duplicate is the same text with the same type only: "book" may be both a root
            // element name and a DOCTYPE name, but not twice a root element name.
            if (_rulesListView.Items.Cast<ListViewItem>().Any(item => item.Text == rule && (int)item.Tag == type))
            {
                MessageBox.Show(this, WinUIResources.DetectionRuleWithSameNameHasBeenAdded, WinUIResources.DetectionErrorDetectedInInputTitle);
                return;
            }
            AddItem(rule, type);
            // The name box is cleared only after a rule was added, so refused input stays there to
            // be corrected.
            _ruleTextBox.Clear();
        }

        private void AddItem(string rule, int type)
        {
            var item = new ListViewItem(rule) { Tag = type };
            item.SubItems.Add(_ruleTypes[type]);
            _rulesListView.Items.Add(item);
        }

        /// <summary>
        /// The lists of the settings in the order of the rule types.
        /// </summary>
        private static List<string>[] RuleLists(FileTypeDetectionSettings settings)
        {
            return new[] { settings.RootElementNames, settings.Namespaces, settings.DocTypeNames, settings.SchemaLocations, settings.XPaths };
        }
    }
}
