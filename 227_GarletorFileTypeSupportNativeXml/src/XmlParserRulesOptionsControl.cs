/*
 * A user control that shows XML parser rules in a checkable list view and lets the user add, edit,
 * reorder, remove, search and import them before writing them back as parser settings. Setting
 * FilterDefinitionAdministrator hands the administrator to the settings and import metadata and
 * then calls PopulateListView, which merges translate and within-text rules that share an XPath
 * selector into one combined row. The edit handlers change only the list view rows and set
 * _IsDirty; nothing reaches _XmlParserSettings until Save rebuilds an XmlParserRules object from
 * the rows and persists it. The import handler runs Save first, merges imported rules into the
 * settings' ParserRules and imported names into _XmlMetadata, and then repopulates the list.
 * _PerformingLayout is raised during population so check events raised by that rebuild do not
 * count as user edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.AdministrationApi;

namespace Garletor.FileTypeSupport.Native.Xml
{
	/// <summary>
	/// User control for XML file type to customize XML parser rules.
	/// </summary>
	public partial class XmlParserRulesOptionsControl : UserControl, Garletor.FileTypeSupport.Framework.AdministrationUI.IFilterDefinitionConfiguringControl
	{
		/// <summary>
		/// Settings object whose ParserRules are read by PopulateListView and replaced by Save; it
		/// receives the administrator in the FilterDefinitionAdministrator setter and must have it
		/// before either of those runs.
		/// </summary>
		XmlParserSettings                          _XmlParserSettings = new XmlParserSettings();
        Dictionary<string, CombinedXmlParserRuleListViewItem> _RulesMap = new Dictionary<string, CombinedXmlParserRuleListViewItem>();
        /// <summary>
        /// Scratch list that PopulateListView builds, holding one combined item per selector in
        /// rule order; it is cleared at the start of each population and only then copied into the
        /// list view in display order.
        /// </summary>
        List<CombinedXmlParserRuleListViewItem>    _RulesList = new List<CombinedXmlParserRuleListViewItem>();
        /// <summary>
        /// Kept so every importer created in buttonImportSettings_Click can be given the same
        /// administrator as the settings.
        /// </summary>
        IFilterDefinitionAdministrator             _FilterDefinitionAdministrator;
        /// <summary>
        /// Set by every handler that changes rows, check states or rule properties, cleared only by
        /// ResetToDefaults, and read by callers through IsDirty.
        /// </summary>
        bool                                       _IsDirty;
        /// <summary>
        /// The import handler sets this to true after any import attempt, including one that ends
        /// in the unsupported-file message, as long as the user did not cancel.
        /// </summary>
        bool                                       _SettingsWereImported;
        /// <summary>
        /// Element and attribute names gathered from imported files and handed to the add and edit
        /// rule dialogs; it is cleared whenever a new administrator is set.
        /// </summary>
        XmlImportMetadata                          _XmlMetadata = new XmlImportMetadata();
        /// <summary>
        /// True only while PopulateListView runs, so listViewRules_ItemChecked can ignore the check
        /// events raised when pre-checked rows are added.
        /// </summary>
        bool                                       _PerformingLayout;

	    /// <summary>
	    /// XmlParserRulesOptionsControl constructor.
	    /// </summary>
	    /// <param name="showImportSettings">
	    /// A value indicating whether to display functionality to import
	    /// XML element rules from other applications.
	    /// </param>
		public XmlParserRulesOptionsControl(bool showImportSettings)
		{
			// Must run first, since it creates the list view and buttons that the next lines
			// configure.
			InitializeComponent();

			// Details view is needed for the five designer columns to appear; with check boxes,
			// each row's check state becomes the rule's active flag that Save writes as "yes" or
			// "no".
			listViewRules.View       = System.Windows.Forms.View.Details;
			listViewRules.CheckBoxes = true;

            // Only the visibility changes; the Click handler stays wired, so the import path can
            // still run if the button is shown again.
            buttonImportSettings.Visible = showImportSettings;
		 }

	    /// <summary>
	    /// IFilterDefinitionAdministrator
	    /// </summary>
        public IFilterDefinitionAdministrator FilterDefinitionAdministrator
        {
            // Write-only; assigning an administrator is what loads the rules into the control, so
            // it must be set before the list shows anything.
            set
            {
                // The order matters: the settings and metadata receive the administrator before
                // PopulateListView reads ParserRules from the settings.
                _FilterDefinitionAdministrator = value;
                _XmlParserSettings.FilterDefinitionAdministrator = value;
                // Clearing first drops element names imported under a previous administrator, so
                // they do not show up in the rule dialog for this one.
                _XmlMetadata.Clear();
                _XmlMetadata.FilterDefinitionAdministrator = value;
                PopulateListView();
            }
        }

	    /// <summary>
	    /// A value indicating whether XML elements settings were
	    /// imported from another application.
	    /// </summary>
        public bool SettingsWereImported
        {
            get { return _SettingsWereImported; }
            // Writable from outside so a caller can reset the flag after acting on an import.
            set { _SettingsWereImported = value; }
        }

	    /// <summary>
	    /// A value indicating whether content on the user control has
	    /// been modified.
	    /// </summary>
		public bool IsDirty
		{
			get { return _IsDirty; }
		}

	    /// <summary>
	    /// Repopulates the list view with the current XML element rules
	    /// and clears the modified flag.
	    /// </summary>
		public void ResetToDefaults ()
		{
		    // Rebuilds the rows from _XmlParserSettings.ParserRules as they stand now, which Save
		    // or an import may already have changed; the dirty flag is cleared afterwards because
		    // population itself never sets it.
		    PopulateListView();
		    _IsDirty = false;
		}

	    /// <summary>
	    /// Save changes made to the user control.
	    /// </summary>
        public void Save ()
        {
            // A fresh rule set built only from the current rows, so any row removed in the list is
            // dropped from the settings when this is assigned below.
            XmlParserRules customParserRules = new XmlParserRules();

            // Each row can produce a translate rule, a within-text rule or both, depending on
            // which of its two strings is non-empty; a row with both strings empty produces no
            // rule.
            foreach (CombinedXmlParserRuleListViewItem lvi in listViewRules.Items)
            {
                // the rule should go at the very top of the list so order of rule
                // selection is maintained.
                //
                if (lvi.Translate.Length > 0)
                {
                    string active = "yes";
                    // The row's check box decides the active flag; an unchecked row is still
                    // saved, only with "no".
                    if (lvi.Checked == false)
                    {
                        active = "no";
                    }

                    XmlParserTranslateRule newRule = new XmlParserTranslateRule(lvi.XPathSelector, lvi.Translate, active);

                    // The properties that are not shown as plain columns travel on the row object
                    // and are copied onto the rule here.
                    newRule.XmlContextProperties = lvi.XmlContextProperties;
                    newRule.TagPairFormatting    = lvi.TagPairFormatting;
                    newRule.WhitespaceSetting    = lvi.WhitespaceSetting;
                    newRule.AdvancedTagProperties = lvi.AdvancedTagProperties;

                    // Inserting at 0 reverses row order: rows A, B, C from top to bottom become C,
                    // B, A in TranslateRules, and PopulateListView's own insert-at-top reverses
                    // them back, so a save and reload keeps the visible order.
                    customParserRules.TranslateRules.Insert(0, newRule);
                }

                if (lvi.WithinText.Length > 0)
                {
                    string active = "yes";
                    if (lvi.Checked == false)
                    {
                        active = "no";
                    }

                    // Built from the same row fields as the translate rule, so a combined row
                    // yields two rules with the same selector, active flag and properties.
                    XmlParserWithinTextRule newRule = new XmlParserWithinTextRule(lvi.XPathSelector, lvi.WithinText, active);

                    newRule.XmlContextProperties = lvi.XmlContextProperties;
                    newRule.TagPairFormatting    = lvi.TagPairFormatting;
                    newRule.WhitespaceSetting    = lvi.WhitespaceSetting;
                    newRule.AdvancedTagProperties = lvi.AdvancedTagProperties;

                    // Also inserted at 0, so within-text rules end up in reverse row order,
                    // matching how PopulateListView appends within-text-only rows in reverse.
                    customParserRules.WithinTextRules.Insert(0, newRule);

                }
            }

            // The rebuilt set replaces the previous rules wholesale, and the settings' Save call
            // then persists them.
            _XmlParserSettings.ParserRules = customParserRules;
		    _XmlParserSettings.Save();           
        }

        /// <summary>
        /// Populate the list view with XML element rules.
        /// </summary>
        public void PopulateListView()
        {
            // Raised before rows are added so listViewRules_ItemChecked does not mark the control
            // dirty for check states set during the rebuild.
            _PerformingLayout = true;

            _RulesList.Clear();

            // first collect the translate rules, then merge the within-text rules
            // into entries with the same selector or add them as new entries.
            bool foundDupe = false;
            // Both collections are cleared so repeated calls, such as after an import, do not pile
            // up rows.
            listViewRules.Items.Clear();
            foreach (XmlParserTranslateRule rule in _XmlParserSettings.ParserRules.TranslateRules)
            {
                foundDupe = false;
                // Scanning from the end removes an earlier row with the same selector, so the last
                // translate rule for a selector wins and moves to the end: selectors //a, //b, //a
                // leave //b then the second //a.
                for (int i = _RulesList.Count - 1; i >= 0; i--)
                {
                    if (_RulesList[i].XPathSelector == rule.XPathSelector)
                    {
                        _RulesList.RemoveAt(i);
                        foundDupe = true;
                        break;
                    }
                }
                
                // The comparison ignores case, so "Yes" or "YES" counts as active and any other
                // value as inactive.
                bool   active = (rule.IsActive.ToLower() == "yes") ? true : false;
                // A translate rule starts as a row with an empty within-text string; the last two
                // arguments are the column texts built by the description helpers.
                CombinedXmlParserRuleListViewItem lvi = new CombinedXmlParserRuleListViewItem(rule.XPathSelector, rule.Translate, "",
                                                                                              rule.WhitespaceSetting, active,
                                                                                              GetContextInfoDescription(rule.XmlContextProperties),
                                                                                              GetFormattingDescriptionString(rule.TagPairFormatting));
                lvi.XmlContextProperties = rule.XmlContextProperties;
                lvi.TagPairFormatting    = rule.TagPairFormatting;
                lvi.AdvancedTagProperties = rule.AdvancedTagProperties;
                _RulesList.Add(lvi);
            }

            foreach (XmlParserWithinTextRule rule in _XmlParserSettings.ParserRules.WithinTextRules)
            {
                foundDupe = false;
                // A within-text rule is merged into the latest row with the same selector, filling
                // only its WithinText, so that row keeps the translate rule's active flag,
                // whitespace setting and other properties.
                for (int i = _RulesList.Count - 1; i >= 0; i--)
                {
                    if (_RulesList[i].XPathSelector == rule.XPathSelector)
                    {
                        _RulesList[i].WithinText = rule.WithinText;
                        foundDupe = true;
                        break;
                    }
                }
                
                // With no matching selector the within-text rule becomes its own row with an empty
                // translate string.
                if (!foundDupe)
                {
                    bool   active = (rule.IsActive.ToLower() == "yes") ? true : false;
                    CombinedXmlParserRuleListViewItem lvi = new CombinedXmlParserRuleListViewItem(rule.XPathSelector, "", rule.WithinText,
                                                                                                  rule.WhitespaceSetting, active,
                                                                                                  GetContextInfoDescription(rule.XmlContextProperties),
                                                                                                  GetFormattingDescriptionString(rule.TagPairFormatting));
                    lvi.XmlContextProperties = rule.XmlContextProperties;
                    lvi.TagPairFormatting    = rule.TagPairFormatting;
                    lvi.AdvancedTagProperties = rule.AdvancedTagProperties;
                    _RulesList.Add(lvi);
                }
            }
            
            // Rows with only within-text status are held back and go to the bottom of the list;
            // all other rows go to the top.
            List<CombinedXmlParserRuleListViewItem> withinTextRules = new List<CombinedXmlParserRuleListViewItem>();
            foreach (CombinedXmlParserRuleListViewItem lvi in _RulesList)
            {
                if ((lvi.Translate.Length == 0) && lvi.WithinText.Length > 0)
                {
                    withinTextRules.Add(lvi);
                }
                else
                {
                    // Inserting at 0 reverses order: a _RulesList of T1, W1, T2, W2, where the W
                    // rows are within-text only, shows T2 and T1 at the top.
                    listViewRules.Items.Insert(0, lvi);
                }
            }

            // Walking backwards appends W2 then W1, so the example above ends as T2, T1, W2, W1,
            // the order Save turns back into the stored order.
            for (int i = withinTextRules.Count - 1; i >= 0; i--)
            {
                listViewRules.Items.Add(withinTextRules[i]);
            }

            if (listViewRules.Items.Count > 0)
            {
                // Selecting the first row raises SelectedIndexChanged, which sets the edit and
                // move buttons; this branch sets only the two remove buttons itself.
                listViewRules.Items[0].Selected = true;
                listViewRules.Select();
                buttonRemoveRule.Enabled      = true;
                buttonRemoveAllRules.Enabled  = true;
            }
            else
            {
                // An empty list leaves nothing to edit, move or remove, so every row action is
                // turned off.
                buttonRemoveRule.Enabled              = false;
                buttonEditRule.Enabled                = false;
                buttonRemoveAllRules.Enabled          = false;
                toolStripButtonMoveRuleDown.Enabled   = false;
                toolStripButtonMoveRuleUp.Enabled     = false;
            }

            // Lowered only after all rows are in, so check changes from here on are treated as
            // user edits.
            _PerformingLayout = false;
        }

        /// <summary>
        /// Moves the single selected row up by one place; the Up button is enabled only when the
        /// selected index is above 0 (see listViewRules_SelectedIndexChanged), so index - 1 is a
        /// valid position.
        /// </summary>
        private void toolStripButtonMoveRuleUp_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ListView.SelectedIndexCollection indices = listViewRules.SelectedIndices;
            if (indices.Count == 0 || indices.Count > 1)
            {
                return;
            }

            int index = indices[0];
            BaseXmlParserRuleListViewItem lvi = listViewRules.Items[index] as BaseXmlParserRuleListViewItem;
            
            index = index - 1;
            // The row is removed from its old position index + 1 and reinserted at index: a row
            // selected at 3 ends at 2, and the row that was at 2 shifts to 3.
            listViewRules.Items.RemoveAt(index + 1);
            listViewRules.Items.Insert(index, lvi);
            
            // Selection and focus are cleared on every row before the moved row is selected again,
            // so SelectedIndexChanged recomputes the Up and Down buttons for its new position.
            foreach (BaseXmlParserRuleListViewItem bi in listViewRules.Items)
            {
                bi.Focused  = false;
                bi.Selected = false;
            }
            listViewRules.Items[index].Selected = true;
            _IsDirty = true;
        }

        /// <summary>
        /// Moves the single selected row down by one place; the Down button is enabled only when a
        /// row exists below the selection, so index + 1 is valid after the removal.
        /// </summary>
        private void toolStripButtonMoveRuleDown_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ListView.SelectedIndexCollection indices = listViewRules.SelectedIndices;
            if (indices.Count == 0 || indices.Count > 1)
            {
                return;
            }

            int index = indices[0];
            BaseXmlParserRuleListViewItem lvi = listViewRules.Items[index] as BaseXmlParserRuleListViewItem;

            index = index + 1;
            // With 5 rows and row 2 selected, removing at 2 leaves 4 rows and inserting at 3
            // places the row below the one that used to be at 3.
            listViewRules.Items.RemoveAt(index - 1);
            listViewRules.Items.Insert(index, lvi);

            foreach (BaseXmlParserRuleListViewItem bi in listViewRules.Items)
            {
                bi.Focused  = false;
                bi.Selected = false;
            }
            listViewRules.Items[index].Selected = true;
            _IsDirty = true;
        }

        // enable/disable move up and move down buttons when a new item has been selected.
        private void listViewRules_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only one row can be selected, since the designer turns off MultiSelect; a count of 0
            // happens whenever the selection is cleared, as during the move handlers.
            System.Windows.Forms.ListView.SelectedIndexCollection indices = listViewRules.SelectedIndices;
            if (indices.Count == 0 || indices.Count > 1)
            {
                buttonRemoveRule.Enabled            = false;
                buttonEditRule.Enabled              = false;
                toolStripButtonMoveRuleDown.Enabled = false;
                toolStripButtonMoveRuleUp.Enabled   = false; 
                toolStripButtonEditRule.Enabled     = false;
                return;
            }

            buttonRemoveRule.Enabled = true;
            buttonEditRule.Enabled   = true;

            int index = indices[0];
            // Up is disabled on the first row and Down on the last: with 4 rows and index 3, Up is
            // enabled and Down disabled.
            if (index == 0)
            {
                toolStripButtonMoveRuleUp.Enabled = false;
            }
            else
            {
                toolStripButtonMoveRuleUp.Enabled = true;
            }

            if ((index + 1) < listViewRules.Items.Count)
            {
                toolStripButtonMoveRuleDown.Enabled = true;
            }
            else
            {
                toolStripButtonMoveRuleDown.Enabled = false;
            }
            toolStripButtonRemoveRule.Enabled = true;
            toolStripButtonEditRule.Enabled   = true;
        }
        
        private void listViewRules_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            // Check changes count as edits only when the user makes them, not while
            // PopulateListView is adding rows.
            if (_PerformingLayout == false)
            {
                _IsDirty = true;
            }
        }
        
        private void buttonImportSettings_Click(object sender, System.EventArgs e)
        {
            // The dialog's file type list comes from this resource string; the FilterIndex values
            // tested below are 1-based positions in that list.
            openFileDialogImportSettings.Filter = XmlFilterResources.NewXmlFileTypeImportDialogFilter;
            
            DialogResult result = openFileDialogImportSettings.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            // Writes the current rows into _XmlParserSettings.ParserRules first, so the merge
            // starts from the user's unsaved edits and they are not lost when PopulateListView
            // rebuilds the list at the end.
            Save();

            try
            {
                // This check and the .anl and .ini checks compare case-sensitively, while only the
                // .xsd check ignores case; an upper-case .XML name reaches the XML importer only
                // through the last branch, and only when FilterIndex is 1.
                if (openFileDialogImportSettings.FileName.EndsWith(".xml"))
                {
                    bool forceReplaceitsImport = false;
                    // Choosing filter position 5 imports the file as ITS rules without asking.
                    if (openFileDialogImportSettings.FilterIndex == 5)
                    {
                        forceReplaceitsImport = true;
                    }

                    // The ITS importer reads every .xml file before the path is decided, because
                    // its rule counts decide whether the user is asked below.
                    ItsFileImporter itsimp = new ItsFileImporter(openFileDialogImportSettings.FileName, _FilterDefinitionAdministrator);
                    // For filter position 1, a file that yields ITS rules prompts the user: Yes
                    // imports them as ITS rules, No falls through to the plain XML importer, and
                    // Cancel leaves the method.
                    if (openFileDialogImportSettings.FilterIndex == 1)
                    {
                        // the file contains ITS rules. ask whether they
                        // should be imported as ITS rules.
                        //
                        if (itsimp.Rules.TranslateRules.Count > 0 || itsimp.Rules.WithinTextRules.Count > 0)
                        {
                            DialogResult overwriteResult = MessageBox.Show(XmlFilterResources.ItsImport, XmlFilterResources.ItsImportTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            if (overwriteResult == System.Windows.Forms.DialogResult.Cancel)
                            {
                                // Leaving here skips the repopulate and flag updates at the end,
                                // although Save above has already run.
                                return;
                            }
                            else if (overwriteResult == System.Windows.Forms.DialogResult.Yes)
                            {
                                forceReplaceitsImport = true;
                            }
                        }
                    }

                    if (forceReplaceitsImport == true)
                    {
                        // ITS import merges rules only; unlike the other importers it adds nothing
                        // to the element metadata.
                        MergeParserRules(_XmlParserSettings.ParserRules, itsimp.Rules);
                        if (itsimp.ErrorString != null && itsimp.ErrorString.Length > 0)
                        {
                            // The warning is shown after the merge, so any rules the importer did
                            // produce stay in the settings.
                            MessageBox.Show(itsimp.ErrorString, XmlFilterResources.ITSErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        // The plain XML importer brings both rules and element metadata; the
                        // metadata is merged into _XmlMetadata and saved at once, while the rules
                        // wait for the next Save.
                        XmlFileImporter impSettings = new XmlFileImporter(openFileDialogImportSettings.FileName, _FilterDefinitionAdministrator);
                        MergeParserRules(_XmlParserSettings.ParserRules, impSettings.Rules);
                        MergeMetaData(_XmlMetadata, impSettings.XmlImportMetadata);
                        _XmlMetadata.Save();
                    }
                }
                else if (openFileDialogImportSettings.FileName.EndsWith(".anl"))
                {
                    // Same pattern as the XML importer: rules merged into the settings, metadata
                    // merged and saved.
                    AnlFileImporter impSettings = new AnlFileImporter(openFileDialogImportSettings.FileName, _FilterDefinitionAdministrator);
                    MergeParserRules(_XmlParserSettings.ParserRules, impSettings.Rules);
                    MergeMetaData(_XmlMetadata, impSettings.XmlImportMetadata);
                    _XmlMetadata.Save();
                }
                else if (openFileDialogImportSettings.FileName.EndsWith(".xsd", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The .xsd extension is matched without regard to case, unlike the other
                    // extensions.
                    SchemaFileImporter impSettings = new SchemaFileImporter(openFileDialogImportSettings.FileName, _FilterDefinitionAdministrator);
                    MergeParserRules(_XmlParserSettings.ParserRules, impSettings.Rules);
                    MergeMetaData(_XmlMetadata, impSettings.XmlImportMetadata);
                    _XmlMetadata.Save();
                }
                else if (openFileDialogImportSettings.FileName.EndsWith(".ini"))
                {
                    IniFileImporter impSettings = new IniFileImporter(openFileDialogImportSettings.FileName, _FilterDefinitionAdministrator);
                    // Errors are reported as a warning, and the merge still goes ahead with
                    // whatever rules the INI importer produced.
                    if (impSettings.ErrorString != null && impSettings.ErrorString.Length > 0)
                    {
                        MessageBox.Show(impSettings.ErrorString, XmlFilterResources.IniImportErrorDialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    MergeParserRules(_XmlParserSettings.ParserRules, impSettings.Rules);
                    MergeMetaData(_XmlMetadata, impSettings.XmlImportMetadata);
                    _XmlMetadata.Save();

                    // Enables Remove All as soon as any rules exist; PopulateListView below sets
                    // the same button again from the row count.
                    if (_XmlParserSettings.ParserRules.TranslateRules.Count > 0 || _XmlParserSettings.ParserRules.WithinTextRules.Count > 0)
                    {
                        buttonRemoveAllRules.Enabled = true;
                    }
                }
                else if (openFileDialogImportSettings.FilterIndex == 1)
                {
                    // With filter position 1, a file whose extension matched none of the branches
                    // above is read as plain XML; with any other position such a file imports
                    // nothing, yet the flags below are still set.
                    XmlFileImporter impSettings = new XmlFileImporter(openFileDialogImportSettings.FileName, _FilterDefinitionAdministrator);
                    MergeParserRules(_XmlParserSettings.ParserRules, impSettings.Rules);
                    MergeMetaData(_XmlMetadata, impSettings.XmlImportMetadata);
                    _XmlMetadata.Save();
                }
            }
            catch
            {
                // Any exception from an importer or merge produces one generic message; rules
                // merged before the exception stay in ParserRules and appear after the repopulate.
                MessageBox.Show(XmlFilterResources.UnsupportedImportFile, XmlFilterResources.UnsupportedImportFileTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // repopulate the list view with the new content we've imported
            PopulateListView();
            // Both flags are set after every non-cancelled import, whether or not anything was
            // merged.
            _SettingsWereImported = true;
            _IsDirty = true;
        }

        /// <summary>
        /// Imported rules replace original rules of the same kind with the same selector; translate
        /// and within-text lists are handled separately, so an imported translate rule leaves an
        /// original within-text rule for that selector in place.
        /// </summary>
        private void MergeParserRules(XmlParserRules originalRules, XmlParserRules newRules)
        {
            // remove rules from the preference settings where the files we're about to import use an existing rule name.
            // we don't want duplicate rules in the file
            //
            foreach (XmlParserTranslateRule rule in newRules.TranslateRules)
            {
                // Scanning backwards lets RemoveAt drop every match without skipping the next
                // entry: originals //a, //b, //a with an imported //a leave only //b.
                for (int i = originalRules.TranslateRules.Count - 1; i >= 0; i--)
                {
                    if (originalRules.TranslateRules[i].XPathSelector == rule.XPathSelector)
                    {
                        originalRules.TranslateRules.RemoveAt(i);
                    }
                }
            }

            foreach (XmlParserWithinTextRule rule in newRules.WithinTextRules)
            {
                for (int i = originalRules.WithinTextRules.Count - 1; i >= 0; i--)
                {
                    if (originalRules.WithinTextRules[i].XPathSelector == rule.XPathSelector)
                    {
                        originalRules.WithinTextRules.RemoveAt(i);
                    }
                }
            }

            // now add the rules from the file being imported into our built-in rule preferences
            //
            originalRules.TranslateRules.AddRange(newRules.TranslateRules);
            // Imported rules are appended after the originals; since PopulateListView shows later
            // translate rules higher, the imported ones appear at the top of the list. Duplicates
            // inside the imported set itself are kept.
            originalRules.WithinTextRules.AddRange(newRules.WithinTextRules);
        }

        /// <summary>
        /// Elements are matched by Name; an existing element gains only attributes whose names it
        /// lacks, and an unknown element is added whole. Every caller in this class passes
        /// _XmlMetadata as originalMetaData, so the list searched here is the one extended below,
        /// and a second element with the same name later in newMetaData merges into the first.
        /// </summary>
        private void MergeMetaData(XmlImportMetadata originalMetaData, XmlImportMetadata newMetaData)
        {
            foreach (ElementData elementData in newMetaData.Elements)
            {
                ElementData curElementData = originalMetaData.Elements.Find(delegate(ElementData ed) { return ed.Name == elementData.Name; });
                if (curElementData != null)
                {
                    // the element already exists. merge the attributes in.
                    foreach (AttributeData attributeData in elementData.Attributes)
                    {
                        bool attributeExists = curElementData.Attributes.Exists(delegate(AttributeData ad) { return ad.Name == attributeData.Name; });
                        if (!attributeExists) 
                        {
                            curElementData.Attributes.Add(attributeData);
                        }
                    }
                }
                else
                {
                    _XmlMetadata.Elements.Add(elementData);
                }
            }
        }

        /// <summary>
        /// Opens the rule dialog and keeps showing the same form instance until the user cancels or
        /// enters a selector that no row uses.
        /// </summary>
        private void buttonAddRule_Click(object sender, System.EventArgs e)
        {
            AddXmlParserRuleForm xmlRuleForm = new AddXmlParserRuleForm();
            xmlRuleForm.XmlMetadata = _XmlMetadata;
            xmlRuleForm.Text        = XmlFilterResources.XPathRuleDialogAddCaption;

            bool foundDupe = false;
            for (;;)
            {
                DialogResult result = xmlRuleForm.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                foundDupe = false;
                // Selectors are compared with exact, case-sensitive string equality across all
                // rows.
                foreach (CombinedXmlParserRuleListViewItem lvi in listViewRules.Items)
                {
                    if (lvi.XPathSelector == xmlRuleForm.XPathSelector)
                    {
                        foundDupe = true;
                    }
                }

                if (foundDupe)
                {
                    MessageBox.Show(XmlFilterResources.XPathRuleAlreadyExists, XmlFilterResources.XPathRuleAlreadyExistsTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }
                break;
            }

            // A new rule starts checked, which makes it active, and is placed at the top of the
            // list.
            CombinedXmlParserRuleListViewItem newlvi = new CombinedXmlParserRuleListViewItem(xmlRuleForm.XPathSelector, xmlRuleForm.TranslateStatus, xmlRuleForm.WithinTextStatus, xmlRuleForm.WhitespaceSetting, true,
                                                                                              GetContextInfoDescription(xmlRuleForm.XmlContextProperties),
                                                                                              GetFormattingDescriptionString(xmlRuleForm.TagPairFormatting));
            newlvi.XmlContextProperties = xmlRuleForm.XmlContextProperties;
            newlvi.TagPairFormatting    = xmlRuleForm.TagPairFormatting;
            newlvi.AdvancedTagProperties = xmlRuleForm.AdvancedTagProperties;
            listViewRules.Items.Insert(0, newlvi);
            
            // Selecting the new row raises SelectedIndexChanged, which sets the edit and move
            // buttons for it.
            newlvi.Selected = true;
            buttonRemoveAllRules.Enabled = true;

            _IsDirty = true;
        }

        /// <summary>
        /// Edits the single selected row through the rule dialog; the duplicate check skips the
        /// row's own position, so keeping its current selector is allowed.
        /// </summary>
        private void buttonEditRule_Click(object sender, System.EventArgs e)
        {
            // edit the currently selected item. if no item is selected or if more
            // than one item is selected, don't do anything.
            // 
            System.Windows.Forms.ListView.SelectedIndexCollection indices = listViewRules.SelectedIndices;
            if (indices.Count == 0 || indices.Count > 1)
            {
                return;
            }

            int index = indices[0];
            CombinedXmlParserRuleListViewItem lvi = listViewRules.Items[index] as CombinedXmlParserRuleListViewItem;
            
            AddXmlParserRuleForm xmlRuleForm = new AddXmlParserRuleForm();
            xmlRuleForm.XmlMetadata          = _XmlMetadata;
            xmlRuleForm.Text                 = XmlFilterResources.XPathRuleDialogEditCaption;
            xmlRuleForm.XPathSelector        = lvi.XPathSelector;
            xmlRuleForm.TranslateStatus      = lvi.Translate;
            xmlRuleForm.WithinTextStatus     = lvi.WithinText;
            xmlRuleForm.WhitespaceSetting    = lvi.WhitespaceSetting;
            xmlRuleForm.XmlContextProperties = lvi.XmlContextProperties;
            xmlRuleForm.TagPairFormatting    = lvi.TagPairFormatting;
            xmlRuleForm.AdvancedTagProperties = lvi.AdvancedTagProperties;

            bool foundDupe = false;
            // On a duplicate selector the error is shown and the dialog reopens, so the user can
            // correct the selector without retyping the rest.
            for (;;)
            {
                DialogResult result = xmlRuleForm.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                foundDupe = false;
                int ndx   = 0;
                foreach (CombinedXmlParserRuleListViewItem clvi in listViewRules.Items)
                {
                    if (clvi.XPathSelector == xmlRuleForm.XPathSelector && ndx != index)
                    {
                        foundDupe = true;
                    }
                    ndx++;
                }

                if (foundDupe)
                {
                    MessageBox.Show(XmlFilterResources.XPathRuleAlreadyExists, XmlFilterResources.XPathRuleAlreadyExistsTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }
                break;
            }
            
            // The three property objects are compared only when the form reports a change. Each
            // comparison uses Equals when both sides are non-null, and otherwise reference
            // inequality: an old null and a new non-null value make the first test false and the
            // second true, so the control becomes dirty.
            if (xmlRuleForm.IsDirty)
            {
                if (lvi.XmlContextProperties != null
                &&  xmlRuleForm.XmlContextProperties != null
                &&  lvi.XmlContextProperties.Equals(xmlRuleForm.XmlContextProperties) == false) 
                {
                    _IsDirty = true;
                }
                else if (lvi.XmlContextProperties != xmlRuleForm.XmlContextProperties)
                {
                    _IsDirty = true;
                }

                lvi.XmlContextProperties = xmlRuleForm.XmlContextProperties;
                // The description columns are recomputed from the new objects so the row text
                // matches its properties.
                lvi.ContextInformation = GetContextInfoDescription(xmlRuleForm.XmlContextProperties);

  
                if (lvi.TagPairFormatting != null
                &&  xmlRuleForm.TagPairFormatting != null
                &&  lvi.TagPairFormatting.Equals(xmlRuleForm.TagPairFormatting) == false)
                {
                    _IsDirty = true;
                }
                else if (lvi.TagPairFormatting != xmlRuleForm.TagPairFormatting)
                {
                    _IsDirty = true;
                }
                
                lvi.TagPairFormatting = xmlRuleForm.TagPairFormatting;
                lvi.Formatting        = GetFormattingDescriptionString(xmlRuleForm.TagPairFormatting);

                // This block applies the same null-aware comparison to the advanced tag
                // properties, which have no column of their own.
                if (lvi.AdvancedTagProperties != null
                    && xmlRuleForm.AdvancedTagProperties != null)
                {
                    if (lvi.AdvancedTagProperties.Equals(xmlRuleForm.AdvancedTagProperties) == false)
                    {
                        _IsDirty = true;
                    }
                }
                else if (lvi.AdvancedTagProperties != xmlRuleForm.AdvancedTagProperties)
                {
                    _IsDirty = true;
                }

                lvi.AdvancedTagProperties = xmlRuleForm.AdvancedTagProperties;
            }

            // no settings have changed. no need to modify the entry in the rule preferences file.
            if (lvi.XPathSelector == xmlRuleForm.XPathSelector && lvi.Translate == xmlRuleForm.TranslateStatus && lvi.WithinText == xmlRuleForm.WithinTextStatus && lvi.WhitespaceSetting == xmlRuleForm.WhitespaceSetting)
            {
                return;
            }
            lvi.XPathSelector     = xmlRuleForm.XPathSelector;
            lvi.Translate         = xmlRuleForm.TranslateStatus;
            lvi.WithinText        = xmlRuleForm.WithinTextStatus;
            lvi.WhitespaceSetting = xmlRuleForm.WhitespaceSetting;

            _IsDirty = true;
        }

        /// <summary>
        /// The confirmation is asked before the selection is checked, so with no single selected
        /// row the user is asked and then nothing happens.
        /// </summary>
        private void buttonRemoveRule_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult result = MessageBox.Show(XmlFilterResources.XPathRemoveSingleRule, XmlFilterResources.XPathRemoveSingleRuleTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            System.Windows.Forms.ListView.SelectedIndexCollection indices = listViewRules.SelectedIndices;
            if (indices.Count == 0 || indices.Count > 1)
            {
                return;
            }

            int index = indices[0];

            int ndx = index;
            // After the removal the row above is selected, or the new first row when the removed
            // row was at 0: removing index 0 of 3 rows gives -1, clamped to 0; removing index 2
            // selects index 1.
            listViewRules.Items.RemoveAt(ndx);

            if (listViewRules.Items.Count > 0)
            {
                ndx--;
                if (ndx < 0)
                {
                    ndx = 0;
                }
                listViewRules.Items[ndx].Selected = true;
            }
            else
            {
                toolStripButtonMoveRuleUp.Enabled   = false;       
                toolStripButtonMoveRuleDown.Enabled = false;       
            }

            // When the last row is gone, the button actions that need a row are disabled.
            if (listViewRules.Items.Count == 0)
            {
                buttonRemoveRule.Enabled     = false;
                buttonEditRule.Enabled       = false;
                buttonRemoveAllRules.Enabled = false;
            }
            _IsDirty = true;
        }

        /// <summary>
        /// Clears only the list view; the rules in _XmlParserSettings stay until Save rebuilds them
        /// from the now empty list, which then writes an empty rule set.
        /// </summary>
        private void buttonRemoveAllRules_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult result = MessageBox.Show(XmlFilterResources.XPathRemoveAllRules, XmlFilterResources.XPathRemoveAllRulesTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            listViewRules.Items.Clear();
            toolStripButtonMoveRuleUp.Enabled   = false;
            toolStripButtonMoveRuleDown.Enabled = false;
            buttonRemoveRule.Enabled            = false;
            buttonRemoveAllRules.Enabled        = false;

            _IsDirty = true;
        }

        /// <summary>
        /// Same as buttonAddRule_Click except that a duplicate selector ends the add after the
        /// error instead of reopening the dialog, and the new row is not selected.
        /// </summary>
        private void toolStripButtonAddRule_Click(object sender, System.EventArgs e)
        {
            // add an XML Element rule
            // 
            AddXmlParserRuleForm xmlRuleForm = new AddXmlParserRuleForm();
            xmlRuleForm.XmlMetadata = _XmlMetadata;
            xmlRuleForm.Text = XmlFilterResources.XPathRuleDialogAddCaption;
            
            DialogResult result = xmlRuleForm.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            // Any row with exactly the same selector blocks the add, and the dialog input is
            // discarded.
            foreach (CombinedXmlParserRuleListViewItem lvi in listViewRules.Items)
            {
                if (lvi.XPathSelector == xmlRuleForm.XPathSelector)
                {
                    MessageBox.Show(XmlFilterResources.XPathRuleAlreadyExists, XmlFilterResources.XPathRuleAlreadyExistsTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            CombinedXmlParserRuleListViewItem newlvi = new CombinedXmlParserRuleListViewItem(xmlRuleForm.XPathSelector, xmlRuleForm.TranslateStatus, xmlRuleForm.WithinTextStatus, xmlRuleForm.WhitespaceSetting, true,
                                                                                              GetContextInfoDescription(xmlRuleForm.XmlContextProperties),
                                                                                              GetFormattingDescriptionString(xmlRuleForm.TagPairFormatting));
            newlvi.XmlContextProperties = xmlRuleForm.XmlContextProperties;
            newlvi.TagPairFormatting    = xmlRuleForm.TagPairFormatting;
            newlvi.AdvancedTagProperties = xmlRuleForm.AdvancedTagProperties;
            listViewRules.Items.Insert(0, newlvi);
            _IsDirty = true;
        }

        /// <summary>
        /// Same removal and reselection as buttonRemoveRule_Click; when the list becomes empty,
        /// this version disables the toolbar remove button instead of the plain buttons.
        /// </summary>
        private void toolStripButtonRemoveRule_Click(object sender, System.EventArgs e)
        {
            DialogResult result = MessageBox.Show(XmlFilterResources.XPathRemoveSingleRule, XmlFilterResources.XPathRemoveSingleRuleTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
            
            System.Windows.Forms.ListView.SelectedIndexCollection indices = listViewRules.SelectedIndices;
            
            if (indices.Count == 0 || indices.Count > 1)
            {
                return;
            }
            
            int index = indices[0];

            int ndx = index;
            listViewRules.Items.RemoveAt(ndx);

            if (listViewRules.Items.Count > 0)
            {
                ndx--;
                if (ndx < 0)
                {
                    ndx = 0;
                }
                listViewRules.Items[ndx].Selected = true;
            }
            else
            {
                toolStripButtonMoveRuleUp.Enabled   = false;       
                toolStripButtonMoveRuleDown.Enabled = false;       
            }

            if (listViewRules.Items.Count == 0)
            {
                toolStripButtonRemoveRule.Enabled   = false;
            }
            _IsDirty = true;
        }

        /// <summary>
        /// Edits the selected row like buttonEditRule_Click, but the dialog is shown once and a
        /// duplicate selector ends the edit after the error.
        /// </summary>
        private void toolStripButtonEditRule_Click(object sender, System.EventArgs e)
        {
            // edit the selected rule
            // 
            System.Windows.Forms.ListView.SelectedIndexCollection indices = listViewRules.SelectedIndices;
            if (indices.Count == 0 || indices.Count > 1)
            {
                return;
            }
            
            int index = indices[0];
            CombinedXmlParserRuleListViewItem lvi = listViewRules.Items[index] as CombinedXmlParserRuleListViewItem;
            
            AddXmlParserRuleForm xmlRuleForm = new AddXmlParserRuleForm();
            xmlRuleForm.Text              = XmlFilterResources.XPathRuleDialogEditCaption;
            xmlRuleForm.XPathSelector     = lvi.XPathSelector;
            xmlRuleForm.TranslateStatus   = lvi.Translate;
            xmlRuleForm.WithinTextStatus  = lvi.WithinText;
            xmlRuleForm.WhitespaceSetting = lvi.WhitespaceSetting;
            xmlRuleForm.XmlContextProperties = lvi.XmlContextProperties;
            xmlRuleForm.TagPairFormatting    = lvi.TagPairFormatting;
            
            DialogResult result = xmlRuleForm.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            bool foundDupe = false;
            int ndx = 0;
            foreach (CombinedXmlParserRuleListViewItem clvi in listViewRules.Items)
            {
                if (clvi.XPathSelector == xmlRuleForm.XPathSelector && ndx != index)
                {
                    foundDupe = true;
                }
                ndx++;
            }

            if (foundDupe)
            {
                MessageBox.Show(XmlFilterResources.XPathRuleAlreadyExists, XmlFilterResources.XPathRuleAlreadyExistsTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Here the form's changes copy back the context properties and tag-pair formatting,
            // each marked dirty by the same null-aware comparison used in buttonEditRule_Click.
            if (xmlRuleForm.IsDirty)
            {
                if (lvi.XmlContextProperties != null
                    &&  xmlRuleForm.XmlContextProperties != null
                    &&  lvi.XmlContextProperties.Equals(xmlRuleForm.XmlContextProperties) == false) 
                {
                    _IsDirty = true;
                }
                else if (lvi.XmlContextProperties != xmlRuleForm.XmlContextProperties)
                {
                    _IsDirty = true;
                }
                lvi.XmlContextProperties = xmlRuleForm.XmlContextProperties;

                if (lvi.TagPairFormatting != null
                    &&  xmlRuleForm.TagPairFormatting != null
                    &&  lvi.TagPairFormatting.Equals(xmlRuleForm.TagPairFormatting) == false)
                {
                    _IsDirty = true;
                }
                else if (lvi.TagPairFormatting != xmlRuleForm.TagPairFormatting)
                {
                    _IsDirty = true;
                }
                lvi.TagPairFormatting = xmlRuleForm.TagPairFormatting;
            }
            
            // no settings have changed. no need to modify the entry in the rule preferences file.
            if (lvi.XPathSelector == xmlRuleForm.XPathSelector && lvi.Translate == xmlRuleForm.TranslateStatus && lvi.WithinText == xmlRuleForm.WithinTextStatus && lvi.WhitespaceSetting == xmlRuleForm.WhitespaceSetting)
            {
                return;
            }
            lvi.XPathSelector     = xmlRuleForm.XPathSelector;
            lvi.Translate         = xmlRuleForm.TranslateStatus;
            lvi.WithinText        = xmlRuleForm.WithinTextStatus;
            lvi.WhitespaceSetting = xmlRuleForm.WhitespaceSetting;

            _IsDirty = true;
        }

        private void _toolStripButtonPrevious_Click(object sender, EventArgs e)
        {
            FindPrevious();
        }

        /// <summary>
        /// Searches upwards for the nearest row whose selector contains the search box text, using
        /// a case-sensitive substring match, and stops at the top without wrapping around.
        /// </summary>
        private void FindPrevious()
        {
            // Don't do anything if there are no rows
            //
            System.Windows.Forms.ListView.SelectedIndexCollection indices = listViewRules.SelectedIndices;
            if (listViewRules.Items.Count == 0 || indices.Count > 1)
            {
                return;
            }
            // If a row is selected, start before it, otherwise start at the last element
            //
            int currentIndex = listViewRules.Items.Count;
            if (indices.Count == 1)
            {
                currentIndex = indices[0];
            }

            // Find the first match
            //
            for (int i = currentIndex - 1; i >= 0; i--)
            {
                CombinedXmlParserRuleListViewItem lvi = listViewRules.Items[i] as CombinedXmlParserRuleListViewItem;
                if (lvi.XPathSelector.Contains(_textBoxSearch.Text))
                {
                    // Selecting the match replaces the old selection because MultiSelect is off;
                    // focusing the list makes the highlight visible.
                    lvi.Selected = true;
                    lvi.Focused = true;
                    lvi.EnsureVisible();
                    listViewRules.Focus();
                    break;
                }
            }
        }

        private void _toolStripButtonNext_Click(object sender, EventArgs e)
        {
            FindNext(true);
        }

        /// <summary>
        /// Searches downwards for the first row whose selector contains the search text. mustMove
        /// true starts one row after the selection; false starts on the selected row itself, so
        /// typing in the search box keeps the current row while it still matches.
        /// </summary>
        private void FindNext(bool mustMove)
        {
            // Don't do anything if there are no rows
            //
            System.Windows.Forms.ListView.SelectedIndexCollection indices = listViewRules.SelectedIndices;
            if (listViewRules.Items.Count == 0 || indices.Count > 1)
            {
                return;
            }
            // If a row is selected, start after it, otherwise start at the first element
            //
            int currentIndex = -1;
            if (indices.Count == 1)
            {
                currentIndex = indices[0];
            }

            // With no selection, currentIndex is -1 and is always raised to 0; with row 2
            // selected, false starts at 2 and true at 3.
            if (mustMove || currentIndex < 0)
            {
                currentIndex++;
            }

            // Find the first match
            //
            for (int i = currentIndex; i < listViewRules.Items.Count; i++)
            {
                CombinedXmlParserRuleListViewItem lvi = listViewRules.Items[i] as CombinedXmlParserRuleListViewItem;
                if (lvi.XPathSelector.Contains(_textBoxSearch.Text))
                {
                    lvi.Selected = true;
                    lvi.Focused = true;
                    lvi.EnsureVisible();
                    listViewRules.Focus();
                    break;
                }
            }
        }

        /// <summary>
        /// Each keystroke re-runs the search from the current row; focus is handed back to the text
        /// box afterwards because FindNext moves it to the list view when it finds a match.
        /// </summary>
        private void _textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            FindNext(false);
            _textBoxSearch.Focus();
        }

        /// <summary>
        /// Builds the context column text as each context's name followed by "; ", and returns an
        /// empty string when there are no properties or items.
        /// </summary>
        private string GetContextInfoDescription(XmlContextProperties contextProperties)
        {
            string desc = "";
            if (contextProperties != null
            &&  contextProperties.Items != null)
            {
                foreach (XmlContextInfo ci in contextProperties.Items)
                {
                    if (ci.IsStandardContext)
                    {
                        StandardContextTypes.ContextData contextData = null;
                        string contextType = ci.ContextType;
                        // A standard context type missing from the dictionary is retried with its
                        // "x-" prefix replaced by "garletor:": "x-foo" becomes "garletor:foo". A
                        // bare "x-" is left unchanged by the length check.
                        if (StandardContextTypes.StandardContextData.ContainsKey(contextType) == false)
                        {
                            // Convert an old ID to the new one - the prefix is mapped from "x-" to "garletor:"
                            //
                            if (contextType.StartsWith("x-") && contextType.Length > 2)
                            {
                                contextType = "garletor:" + contextType.Substring(2);
                            }
                        }

                        if (StandardContextTypes.StandardContextData.ContainsKey(contextType))
                        {
                            contextData = StandardContextTypes.StandardContextData[contextType];
                        }

                        // A standard context whose type is still unknown after the conversion adds
                        // nothing to the text; non-standard contexts always use their DisplayName.
                        if (contextData != null)
                        {
                            desc = desc + contextData.Name + "; ";
                        }
                    }
                    else
                    {
                        desc = desc + ci.DisplayName + "; ";
                    }
                }
            }
            return desc;
        }

        /// <summary>
        /// Public, so other code can produce the same column text; each formatting item becomes
        /// Name="Value" followed by "; ", for example an item named Bold with value True gives
        /// Bold="True"; and null formatting or values give an empty string.
        /// </summary>
        public string GetFormattingDescriptionString(IFormatting formatting)
        {
            string displayString = "";
            if (formatting != null && formatting.Values != null)
            {
                foreach (IFormattingItem f in formatting.Values)
                {
                    displayString += f.FormattingName + "=\"" + f.StringValue + "\"; ";
                }
            }
            return displayString;
        }
    }
}
