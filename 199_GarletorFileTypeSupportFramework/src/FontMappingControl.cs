/*
 * Edits font-mapping settings through a check box and a tree. The top-level nodes are languages,
 * with their Tag holding a culture name or an LCID string. Their children are FontRuleNode target
 * fonts that hold the source fonts they replace. Context-menu commands change the tree, and each
 * change rebuilds the whole rule list in the settings from the tree through SaveToSettings.
 * Assigning Settings redraws the tree through UpdateControl, which sets _updating so the check box
 * event does not write the settings back while they are being loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
    /// <summary>
    /// Edits font mapping: for each language, target fonts (<see cref="FontRuleNode"/>) with the source fonts that are
    /// replaced by them.
    /// </summary>
    public class FontMappingControl : UserControl, IFileTypeSettingsAware<FontMappingSettings>
    {
        private readonly CheckBox _enableCheckBox;
        private readonly TreeView _tree;
        private readonly ToolStripMenuItem _addLanguageItem;
        private readonly ToolStripMenuItem _newTargetItem;
        private readonly ToolStripMenuItem _newSourceItem;
        private readonly ToolStripMenuItem _removeItem;
        private FontMappingSettings _settings;
        /// <summary>
        /// This is true only while UpdateControl loads the settings. SaveToSettings returns early
        /// then, so a check box change during loading cannot rebuild the rules from a half-filled
        /// tree.
        /// </summary>
        private bool _updating;

        public FontMappingControl()
        {
            _enableCheckBox = new CheckBox { Text = StringResources.Font_Mapping, AutoSize = true, Dock = DockStyle.Top };
            // Toggling the check box rewrites the whole settings object, not only the flag.
            _enableCheckBox.CheckedChanged += (sender, e) => SaveToSettings();
            var menu = new ContextMenuStrip();
            _addLanguageItem = new ToolStripMenuItem(StringResources.CMT_AddLang, null, (sender, e) => AddLanguages());
            _newTargetItem = new ToolStripMenuItem(StringResources.CMT_NewTarget, null, (sender, e) => AddTargetFont());
            _newSourceItem = new ToolStripMenuItem(StringResources.CMT_NewSource, null, (sender, e) => AddSourceFont());
            _removeItem = new ToolStripMenuItem(StringResources.CMT_Remove, null, (sender, e) => RemoveSelected());
            menu.Items.AddRange(new ToolStripItem[] { _addLanguageItem, _newTargetItem, _newSourceItem, _removeItem });
            // Item states are recomputed from the selection each time the menu opens.
            menu.Opening += (sender, e) => UpdateMenu();
            _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, ContextMenuStrip = menu };
            // A right click does not select a tree node by itself. Selecting on every click makes
            // the menu act on the node under the pointer.
            _tree.NodeMouseClick += (sender, e) => _tree.SelectedNode = e.Node;
            Controls.Add(_tree);
            Controls.Add(_enableCheckBox);
        }

        public FontMappingSettings Settings
        {
            get => _settings;
            set
            {
                _settings = value;
                UpdateControl();
            }
        }

        /// <summary>
        /// Shows the settings again.
        /// </summary>
        public void UpdateControl()
        {
            // Null settings leave the tree as it is.
            if (_settings == null)
            {
                return;
            }
            _updating = true;
            try
            {
                _enableCheckBox.Checked = _settings.EnableFontMapping;
                _tree.BeginUpdate();
                _tree.Nodes.Clear();
                foreach (var rule in _settings.FontMappingRules)
                {
                    // Rules for the same language share one language node. Each rule becomes its
                    // own child node, even when two rules name the same target font.
                    GetOrAddLanguageNode(rule.LanguageCultureName, rule.Lcid).Nodes.Add(new FontRuleNode(rule));
                }
                _tree.ExpandAll();
                _tree.EndUpdate();
            }
            finally
            {
                _updating = false;
            }
        }

        private TreeNode GetOrAddLanguageNode(string cultureName, string lcid)
        {
            // The culture name wins and the LCID is the fallback. A rule with an empty culture
            // name and Lcid "1033" is keyed "1033", so it sits under a different node from a rule
            // that names the same language by its culture name.
            var key = string.IsNullOrEmpty(cultureName) ? lcid : cultureName;
            var node = _tree.Nodes.Cast<TreeNode>().FirstOrDefault(existing => (string)existing.Tag == key);
            if (node == null)
            {
                node = _tree.Nodes.Add(GetLanguageName(key));
                node.Tag = key;
            }
            return node;
        }

        private static string GetLanguageName(string key)
        {
            try
            {
                // Numeric keys are read as LCIDs and any other key as a culture name. An unknown
                // culture throws an ArgumentException, and the raw key is shown instead.
                return int.TryParse(key, out var lcid) ? new CultureInfo(lcid).DisplayName : new CultureInfo(key).DisplayName;
            }
            catch (ArgumentException)
            {
                return key;
            }
        }

        private void UpdateMenu()
        {
            var selected = _tree.SelectedNode;
            // Target fonts can be added only on level-0 language nodes.
            _newTargetItem.Enabled = selected != null && selected.Level == 0;
            // Source fonts can be added only under a target-font node.
            _newSourceItem.Enabled = selected is FontRuleNode;
            _removeItem.Enabled = selected != null;
        }

        private void AddLanguages()
        {
            var available = new Hashtable();
            foreach (var culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
            {
                // Only specific cultures with no node keyed by their name are offered. A language
                // that exists only under an LCID key can still be offered again under its name.
                if (_tree.Nodes.Cast<TreeNode>().All(node => (string)node.Tag != culture.Name))
                {
                    available[culture.Name] = new ArrayList();
                }
            }
            using (var dialog = new FontMappingAddLanguage(available))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                foreach (string language in dialog.SelectedLangs)
                {
                    // A new language node holds no rule, and SaveToSettings writes only rule
                    // nodes, so nothing is saved here. The language is dropped on the next reload
                    // unless a target font is added under it.
                    GetOrAddLanguageNode(language, null);
                }
            }
        }

        private void AddTargetFont()
        {
            var languageNode = _tree.SelectedNode;
            var fontName = AskFontName(StringResources.NewFont);
            if (languageNode == null || fontName == null)
            {
                return;
            }
            // The Tag is classified the same way as in GetOrAddLanguageNode, so the rule records
            // either an LCID or a culture name and groups under the same node after a reload.
            var key = (string)languageNode.Tag;
            var isLcid = int.TryParse(key, out _);
            var node = new FontRuleNode(new FontMappingRule { LanguageCultureName = isLcid ? null : key, Lcid = isLcid ? key : null, ApplyFont = fontName });
            languageNode.Nodes.Add(node);
            languageNode.Expand();
            SaveToSettings();
        }

        private void AddSourceFont()
        {
            if (!(_tree.SelectedNode is FontRuleNode ruleNode))
            {
                return;
            }
            var fontName = AskFontName(string.Empty);
            if (fontName == null)
            {
                return;
            }
            // A font is replaced by one target font in a language.
            var mappedElsewhere = ruleNode.Parent.Nodes.OfType<FontRuleNode>().Any(node => node != ruleNode && node.SourceFonts != null && node.SourceFonts.Contains(fontName));
            // Only sibling rules in the same language are checked, so a source font may map to
            // different targets in different languages.
            if (mappedElsewhere)
            {
                MessageBox.Show(this, string.Format(StringResources.FontMappingControl_CannotAddSourceFont, fontName), StringResources.FontMappingControl_CannotAddSourceFontTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ruleNode.AddSourceFont(fontName);
            ruleNode.Expand();
            SaveToSettings();
        }

        private string AskFontName(string initialName)
        {
            using (var dialog = new AddCustomFontForm { CustomFontName = initialName })
            {
                // Cancel or an empty name yields null, which the callers treat as "add nothing".
                return dialog.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(dialog.CustomFontName) ? dialog.CustomFontName : null;
            }
        }

        private void RemoveSelected()
        {
            var selected = _tree.SelectedNode;
            if (selected == null)
            {
                return;
            }
            // A node whose parent is a rule node is a source-font entry. It is removed through the
            // rule by its text so the rule's source list stays in step. Any other node is removed
            // together with its children.
            if (selected.Parent is FontRuleNode ruleNode)
            {
                ruleNode.RemoveSourceFont(selected.Text);
            }
            else
            {
                selected.Remove();
            }
            SaveToSettings();
        }

        private void SaveToSettings()
        {
            if (_updating || _settings == null)
            {
                return;
            }
            _settings.EnableFontMapping = _enableCheckBox.Checked;
            // The rule list is rebuilt from scratch in tree order, so removed nodes vanish and
            // language nodes without rules leave no trace.
            _settings.FontMappingRules.Clear();
            foreach (var ruleNode in _tree.Nodes.Cast<TreeNode>().SelectMany(node => node.Nodes.OfType<FontRuleNode>()))
            {
                _settings.FontMappingRules.Add(new FontMappingRule
                {
                    LanguageCultureName = ruleNode.LanguageCultureName,
                    Lcid = ruleNode.Lcid,
                    Font = new List<string>(ruleNode.SourceFonts ?? new List<string>()),
                    ApplyFont = ruleNode.TargetFont
                });
            }
        }
    }
}
