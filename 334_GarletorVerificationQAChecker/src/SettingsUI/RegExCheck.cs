/*
 * A WinForms user control for editing a list of regex verification rules. The form fields
 * (description, source pattern, target pattern, condition, ignore-case) feed a split button's
 * context menu that adds, updates, removes, clears, filters, imports and exports rules.
 * _regExRules holds the full rule list, while the tree view tv_RegExRules shows either that list
 * or a filtered subset. Add, remove and clear change the list and the tree nodes directly, whereas
 * SetRegExRules and the filter commands replace what the tree shows through its Rules property.
 * Clicking a root node copies its rule back into the fields, pattern text is validated as it is
 * typed, and CheckForm picks the required fields from the selected condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Garletor.Verification.QAChecker.RegEx;
using Garletor.Verification.QAChecker.Services;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Properties;
using Garletor.ProjectApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Core.Settings;
using Garletor.Verification.QAChecker.Settings;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Verification.QAChecker.SettingsUI
{
    public partial class RegExCheck : UserControl
    {
        /// <summary>
        /// Full, unfiltered rule list, replaced whole by SetRegExRules and changed in place by add,
        /// update, remove and clear; the tree may show only a filtered subset of it.
        /// </summary>
        private IList<RegExRule> _regExRules;

		/// <summary>
		/// Setting this raises CheckedChanged when the value differs, which enables or disables
		/// every editing control together.
		/// </summary>
		public bool CheckRegEx
		{
			get => cb_RegEx.Checked;
			set => cb_RegEx.Checked = value;
		}

		/// <summary>
		/// Each read wraps _regExRules in a new CustomObservableList; the setter materialises the
		/// value with ToList and passes it to SetRegExRules so the tree is refreshed as well.
		/// </summary>
		public CustomObservableList<RegExRule> RegExRules
		{
			get => new CustomObservableList<RegExRule>(_regExRules);
			set => SetRegExRules(value.ToList());
		}

		/// <summary>
		/// Severity is kept as the drop-down's ErrorNumber, which the designer initialises to -1.
		/// </summary>
		public int SeverityRegEx
		{
			get => sev_RegEx.ErrorNumber;
			set => sev_RegEx.ErrorNumber = value;
		}

		/// <summary>
		/// Scratch rule used only to validate patterns as they are typed; it is never added to
		/// _regExRules.
		/// </summary>
		RegExRule _verRule = new RegExRule();

		public RegExCheck()
		{
			InitializeComponent();
			_regExRules = new List<RegExRule>();
			// Fills the severity combo in the order error, warning, note.
			SetItems(sev_RegEx);
		}

		public static void SetItems(ComboBox combo)
		{
            combo.Items.Add(Resources.S_Error);
            combo.Items.Add(Resources.S_Warning);
            combo.Items.Add(Resources.S_Note);
        }

		/// <summary>
		/// All editing controls, including the rule tree and severity box, follow the checkbox
		/// state.
		/// </summary>
		private void cb_RegEx_CheckedChanged(object sender, EventArgs e)
		{
			tb_RegExSource.Enabled = cb_RegEx.Checked;
			tbAdvancedRTarget.Enabled = cb_RegEx.Checked;
			tbAdvancedDescr.Enabled = cb_RegEx.Checked;
			cbbAdvancedCond.Enabled = cb_RegEx.Checked;
			cbAdvancedInsensitive.Enabled = cb_RegEx.Checked;
			b_Action.Enabled = cb_RegEx.Checked;
			tv_RegExRules.Enabled = cb_RegEx.Checked;
			sev_RegEx.Enabled = cb_RegEx.Checked;
		}

		/// <summary>
		/// The item order here must match the indices returned by GetConditionOrder, because a
		/// loaded rule selects its condition by index; the combo is empty until Load runs.
		/// </summary>
		private void RegExCheck_Load(object sender, EventArgs e)
		{
			cbbAdvancedCond.Items.Add(new ConditionType(Resources.Cond_TargetAndSource, RegExConditionTypes.TargetAndSource));
			cbbAdvancedCond.Items.Add(new ConditionType(Resources.Cond_TargetNotSource, RegExConditionTypes.TargetNotSource));
			cbbAdvancedCond.Items.Add(new ConditionType(Resources.Cond_SourceNotTarget, RegExConditionTypes.SourceNotTarget));
			cbbAdvancedCond.Items.Add(new ConditionType(Resources.Cond_SourceOnly, RegExConditionTypes.SourceOnly));
			cbbAdvancedCond.Items.Add(new ConditionType(Resources.Cond_TargetOnly, RegExConditionTypes.TargetOnly));
			cbbAdvancedCond.Items.Add(new ConditionType(Resources.Cond_DifferentCount, RegExConditionTypes.DifferentCount));
			cbbAdvancedCond.Items.Add(new ConditionType(Resources.Cond_GroupedSourceNotTarget, RegExConditionTypes.GroupedSourceNotTarget));
			cbbAdvancedCond.Items.Add(new ConditionType(Resources.Cond_GroupedTargetNotSource, RegExConditionTypes.GroupedTargetAndSource));
		}

		private void tv_RegExRules_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// Only root nodes are treated as RegExRuleNodeItem and copied into the fields; child
			// nodes return early and right clicks on roots do nothing.
			if (e.Node.Parent != null)
			{
				return;
			}
			else if (e.Button == MouseButtons.Left)
			{
				var regex = ((RegExRuleNodeItem)e.Node).InRegExRule;
				tbAdvancedDescr.Text = regex.Description;
				tb_RegExSource.Text = regex.RegExSource;
				tbAdvancedRTarget.Text = regex.RegExTarget;
				// Setting SelectedIndex raises cbbAdvancedCond_SelectedIndexChanged, which enables
				// or disables the source and target boxes for the loaded condition.
				cbbAdvancedCond.SelectedIndex = GetConditionOrder(regex.RuleCondition);
				cbAdvancedInsensitive.Checked = regex.IgnoreCase;
			}
		}

		/// <summary>
		/// Maps a condition to its combo position as filled by RegExCheck_Load, for example
		/// SourceOnly gives 3; a value not listed here gives 0.
		/// </summary>
		private int GetConditionOrder(RegExConditionTypes condition)
		{
			int retVal = 0;
			switch (condition)
			{
				case RegExConditionTypes.TargetAndSource: retVal = 0; break;
				case RegExConditionTypes.TargetNotSource: retVal = 1; break;
				case RegExConditionTypes.SourceNotTarget: retVal = 2; break;
				case RegExConditionTypes.SourceOnly: retVal = 3; break;
				case RegExConditionTypes.TargetOnly: retVal = 4; break;
				case RegExConditionTypes.DifferentCount: retVal = 5; break;
				case RegExConditionTypes.GroupedSourceNotTarget: retVal = 6; break;
				case RegExConditionTypes.GroupedTargetAndSource: retVal = 7; break;
			}
			return retVal;
		}

		/// <summary>
		/// Menu state is rebuilt on every opening: all entries are disabled first, then re-enabled
		/// from the current tree, list and field contents.
		/// </summary>
		private void cm_Action_Opening(object sender, CancelEventArgs e)
		{
			cMS_Action.Items["addItemToolStripMenuItem"].Enabled = false;
			cMS_Action.Items["cleanItemsToolStripMenuItem"].Enabled = false;
			cMS_Action.Items["removeItemToolStripMenuItem"].Enabled = false;
			cMS_Action.Items["updateItemToolStripMenuItem"].Enabled = false;
			cMS_Action.Items["exportItemsToolStripMenuItem"].Enabled = false;
			cMS_Action.Items["importItemsToolStripMenuItem"].Enabled = false;
			cMS_Action.Items["filterItemsToolStripMenuItem"].Enabled = false;
			cMS_Action.Items["clearFilterToolStripMenuItem"].Enabled = false;

			if (tv_RegExRules.SelectedNode != null)
			{
				cMS_Action.Items["removeItemToolStripMenuItem"].Enabled = true;
			}
			if (tv_RegExRules.Nodes.Count != 0)
			{
				cMS_Action.Items["cleanItemsToolStripMenuItem"].Enabled = true;
				cMS_Action.Items["exportItemsToolStripMenuItem"].Enabled = true;
			}

			// Filtering needs at least one stored rule and at least one non-empty text field to
			// match against.
			if(_regExRules.Count > 0)
            {
				if(tbAdvancedDescr.Text != "" || tb_RegExSource.Text != "" || tbAdvancedRTarget.Text != "")
                {
					cMS_Action.Items["filterItemsToolStripMenuItem"].Enabled = true;
				}
            }

			// Add needs a description, a condition and at least one pattern, and Update also needs
			// a selected node; the full per-condition check happens later in CheckForm.
			if (tbAdvancedDescr.Text != "" && cbbAdvancedCond.Text != "")
			{
				if (tb_RegExSource.Text != "" || tbAdvancedRTarget.Text != "")
				{
					cMS_Action.Items["addItemToolStripMenuItem"].Enabled = true;
					if (tv_RegExRules.SelectedNode != null)
					{
						cMS_Action.Items["updateItemToolStripMenuItem"].Enabled = true;
					}
				}
				else
				{
					cMS_Action.Items["addItemToolStripMenuItem"].Enabled = false;
					cMS_Action.Items["updateItemToolStripMenuItem"].Enabled = false;
				}
			}
			else
			{
				cMS_Action.Items["addItemToolStripMenuItem"].Enabled = false;
				cMS_Action.Items["updateItemToolStripMenuItem"].Enabled = false;
			}
			cMS_Action.Items["examples"].Enabled = true;
			cMS_Action.Items["importItemsToolStripMenuItem"].Enabled = true;

			// A count differing between the tree's rules and the full list means a filter is
			// active, so clearing it is offered.
			if(tv_RegExRules.Rules.Count != _regExRules.Count)
            {
				cMS_Action.Items["clearFilterToolStripMenuItem"].Enabled = true;
			}
		}

		/// <summary>
		/// Each menu item is handled by its own if block matched on Name. Unless the action was a
		/// filter or a branch returned early, the form fields are reset at the end.
		/// </summary>
		private void cm_Action_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			cMS_Action.Hide();
			bool wasFiltered = false;

			if (e.ClickedItem.Name == "removeItemToolStripMenuItem")
			{
				// A selected child node resolves to its parent, so the whole rule is removed.
				RegExRuleNodeItem regExRuleNode = (RegExRuleNodeItem)(tv_RegExRules.SelectedNode.Parent ?? tv_RegExRules.SelectedNode);
				RemoveRegExRule(regExRuleNode);
			}

            if (e.ClickedItem.Name == "cleanItemsToolStripMenuItem")
            {
				// Answering No returns before anything is cleared, so the form fields keep their
				// contents too.
				if (GlobalServices.MessageService.AskYesNoQuestion(Resources.Error_RemoveAll, Resources.T_Warning) == Platform.Interfaces.UI.Buttons.No)
				{ return; }
				ClearRegExRules();
			}

            if (e.ClickedItem.Name == "addItemToolStripMenuItem")
            {
				if (!CheckForm())
				{ return; }

				// Descriptions act as unique keys; a duplicate shows an error icon beside the
				// description and keeps the form contents for correction.
				if (RuleAlreadyExist(tbAdvancedDescr.Text))
				{
					errorProvider.SetIconAlignment(tbAdvancedDescr, ErrorIconAlignment.MiddleRight);
					errorProvider.SetIconPadding(tbAdvancedDescr, -20);
					errorProvider.SetError(tbAdvancedDescr, Resources.Error_RuleExists);
					return;
				}
				
				errorProvider.SetError(tbAdvancedDescr, "");

				RegExRule newRegExRule = new RegExRule(tbAdvancedDescr.Text, tb_RegExSource.Text, tbAdvancedRTarget.Text, ((ConditionType)cbbAdvancedCond.SelectedItem).CondType, cbAdvancedInsensitive.Checked);
				AddRegExRule(newRegExRule);
			}

            if (e.ClickedItem.Name == "updateItemToolStripMenuItem")
            {
				if (tv_RegExRules.SelectedNode == null)
				{ return; }
				if (!CheckForm())
				{ return; }

				// Keeping the description of the rule being edited is allowed; only a clash with
				// another rule's description blocks the update.
				if (RuleAlreadyExist(tbAdvancedDescr.Text) && !IsCurrentSelectedRule(tbAdvancedDescr.Text))
				{
					errorProvider.SetIconAlignment(tbAdvancedDescr, ErrorIconAlignment.MiddleRight);
					errorProvider.SetIconPadding(tbAdvancedDescr, -20);
					errorProvider.SetError(tbAdvancedDescr, Resources.Error_RuleExists);
					return;
				}
				
				RegExRule newRegExRule = new RegExRule(tbAdvancedDescr.Text, tb_RegExSource.Text, tbAdvancedRTarget.Text,
						((ConditionType)cbbAdvancedCond.SelectedItem).CondType,
						cbAdvancedInsensitive.Checked);

				// The root rule is replaced both in _regExRules and on its node, keeping list and
				// tree in step whether a root or a child was selected.
				if (tv_RegExRules.SelectedNode.Parent != null)
				{
					_regExRules.Update(((RegExRuleNodeItem)tv_RegExRules.SelectedNode.Parent).InRegExRule, newRegExRule);
					((RegExRuleNodeItem)tv_RegExRules.SelectedNode.Parent).InRegExRule = newRegExRule;
				}
				else
				{
					_regExRules.Update(((RegExRuleNodeItem)tv_RegExRules.SelectedNode).InRegExRule, newRegExRule);
					((RegExRuleNodeItem)tv_RegExRules.SelectedNode).InRegExRule = newRegExRule;
				}
			}

			if (e.ClickedItem.Name == "importItemsToolStripMenuItem")
			{
                bool replaceExistingRules = false;
				
				// With rules present the user chooses: Cancel aborts, No sets replaceExistingRules
				// to true and Yes leaves it false; with an empty list no question is asked and it
				// stays false.
				if (_regExRules.Count != 0)
                {
					Platform.Interfaces.UI.Buttons answer = GlobalServices.MessageService.ShowYesNoCancelWarning(Resources.Warning_Import_RegEx, Resources.T_Warning);
					if (answer == Platform.Interfaces.UI.Buttons.Cancel)
					{ return; }

					replaceExistingRules = answer == Platform.Interfaces.UI.Buttons.No ? true : false;
				}

                if (importRules.ShowDialog() == DialogResult.OK)
				{
					// Files are merged one after another, each starting from the list the previous
					// merge produced. A file without the QAVerificationSettings group shows an
					// error and returns, leaving earlier merges in place and skipping the rest and
					// the success message.
					foreach (string file in importRules.FileNames)
					{
						ISettingsBundle settingsBundle = null;
						using (var reader = System.Xml.XmlReader.Create(file))
						{
							settingsBundle = SettingsUtil.DeserializeSettingsBundle(reader, null);
						}

						if (!settingsBundle.ContainsSettingsGroup("QAVerificationSettings"))
						{
							GlobalServices.MessageService.ShowError(Resources.Import_WrongFile, Resources.T_Error);
							return;
						}

						RegExSettings importSettings = new RegExSettings();
						importSettings.PopulateFromSettingsBundle(settingsBundle, null);

						RegExRulesAppender regExRulesAppender = new RegExRulesAppender();
						var mergedRegExRules = regExRulesAppender.AppendExistingRules(replaceExistingRules, importSettings.RegExRules, _regExRules);

						SetRegExRules(mergedRegExRules);
					}
					GlobalServices.MessageService.ShowInformation(Resources.Import_Rules_Success, Resources.T_Info);
				}
			}

			if (e.ClickedItem.Name == "exportItemsToolStripMenuItem")
			{
				if (exportRules.ShowDialog() == DialogResult.OK)
				{
					// Export reads RegExRules, so it writes the full list rather than the filtered
					// view.
					ISettingsBundle settings = SettingsUtil.CreateSettingsBundle(null);
					RegExSettings regExSettings = new RegExSettings();
					regExSettings.RegExRules = this.RegExRules;
					regExSettings.SaveToSettingsBundle(settings, null);

					using (var writer = System.Xml.XmlWriter.Create(exportRules.FileName))
					{
						SettingsUtil.SerializeSettingsBundle(writer, settings);
					}
					GlobalServices.MessageService.ShowInformation(Resources.Export_Rules_Success, Resources.T_Info);
				}
			}

			if (e.ClickedItem.Name == "filterItemsToolStripMenuItem")
			{
				// Only the tree's displayed rules change; _regExRules stays whole so clearing the
				// filter restores it, and wasFiltered keeps the criteria in the text boxes.
				var regExRules = _regExRules.Filter(tbAdvancedDescr.Text, tb_RegExSource.Text, tbAdvancedRTarget.Text);
				tv_RegExRules.Rules = regExRules;
				wasFiltered = true;
            }

			if(e.ClickedItem.Name == "clearFilterToolStripMenuItem")
            {
				tv_RegExRules.Rules = _regExRules;
			}

			// Resetting SelectedIndex to -1 is ignored by cbbAdvancedCond_SelectedIndexChanged, so
			// the boxes are re-enabled here by hand.
			if (!wasFiltered)
            {
				tbAdvancedDescr.Text = "";
				tbAdvancedDescr.Enabled = true;
				tb_RegExSource.Text = "";
				tb_RegExSource.Enabled = true;
				tbAdvancedRTarget.Text = "";
				tbAdvancedRTarget.Enabled = true;
				cbbAdvancedCond.SelectedIndex = -1;
				cbAdvancedInsensitive.Checked = false;
			}
		}

		/// <summary>
		/// Requires a selected node; a child resolves to its parent rule, as in remove and update.
		/// </summary>
		private bool IsCurrentSelectedRule(string description)
        {
			RegExRule currentSelectedRule = tv_RegExRules.SelectedNode.Parent != null ? ((RegExRuleNodeItem)tv_RegExRules.SelectedNode.Parent).InRegExRule 
				: ((RegExRuleNodeItem)tv_RegExRules.SelectedNode).InRegExRule;
			return currentSelectedRule.Description == description;
        }

		/// <summary>
		/// Appends to the list and adds a tree node directly, without rebuilding the tree through
		/// Rules.
		/// </summary>
		private void AddRegExRule(RegExRule rule)
        {
			_regExRules.Add(rule);
			tv_RegExRules.Nodes.Add(new RegExRuleNodeItem(rule));
			
		}

        /// <summary>
        /// Keeps the passed list itself, so later Add, Remove and Update calls act on that
        /// instance; the tree is rebuilt from it through Rules.
        /// </summary>
        private void SetRegExRules(IList<RegExRule> regExRules)
        {
			_regExRules = regExRules;
			tv_RegExRules.Rules = _regExRules;
        }

		/// <summary>
		/// Removes the node from the tree and its rule from the full list, so a rule hidden by a
		/// filter is never touched.
		/// </summary>
		private void RemoveRegExRule(RegExRuleNodeItem regExRuleNode)
		{
			tv_RegExRules.Nodes.Remove(regExRuleNode);
			_regExRules.Remove(regExRuleNode.InRegExRule);
		}

		private void ClearRegExRules()
		{
			tv_RegExRules.Nodes.Clear();
			_regExRules.Clear();
		}

		/// <summary>
		/// Exact, case-sensitive comparison against every description in the full list, not just
		/// the filtered view.
		/// </summary>
		private bool RuleAlreadyExist(string newDescription)
		{
			bool result = false;
			foreach (RegExRule existEntry in RegExRules)
			{
				if (existEntry.Description == newDescription)
				{
					result = true;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Example rules take the menu item's text as description and are TargetOnly with only a
		/// target pattern set; ignore-case comes from the checkbox, and a duplicate text is
		/// rejected with a message.
		/// </summary>
		private void examplesToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (RuleAlreadyExist(e.ClickedItem.Text))
			{
				GlobalServices.MessageService.ShowError(Resources.Error_RuleExists, Resources.T_Error);
				return;
			}
			
			RegExRule newRegExRule = new RegExRule(e.ClickedItem.Text, "", "", RegExConditionTypes.TargetOnly, cbAdvancedInsensitive.Checked);
			switch (e.ClickedItem.Name)
			{
				case "percentspace":
					newRegExRule.RegExTarget = @"[0-9]{1,}\s%";
					break;
				case "ipaddress":
					newRegExRule.RegExTarget = @"\b(([0-2]?\d{1,2}\.){3}[0-2]?\d{1,2})\b";
					break;
				case "spacemissing":
					newRegExRule.RegExTarget = @"[^\s](\(|\[|\{)";
					break;
				case "spacebefore":
					newRegExRule.RegExTarget = @"[0-9]{1,}\smm";
					break;
				case "multiplespaces":
					newRegExRule.RegExTarget = @"\s{2,}";
					break;
				case "multipledots":
					newRegExRule.RegExTarget = @"\.{2,}";
					break;
				case "explicitTab":
					newRegExRule.RegExTarget = @"\t";
					break;
				case "spaceBeforeColon":
					newRegExRule.RegExTarget = @"\s:";
					break;
				case "containsEmail":
					newRegExRule.RegExTarget = @"[^\s]+@[^\s]+";
					break;
				case "containsWebLink":
					newRegExRule.RegExTarget = @"\b(https?|ftp|file)://[-A-Z0-9+&@#/%?=~_|!:,.;]*[A-Z0-9+&@#/%=~_|]";
					break;
			}
			// The new node is selected and the click handler is called by hand with a left-button
			// event so the fields show the example rule before it is added to the full list.
			int index = tv_RegExRules.Nodes.Add(new RegExRuleNodeItem(newRegExRule));

			tv_RegExRules.SelectedNode = tv_RegExRules.Nodes[index];
			tv_RegExRules_NodeMouseClick(tv_RegExRules, 
				new TreeNodeMouseClickEventArgs(tv_RegExRules.SelectedNode, MouseButtons.Left, 1, 0, 0));
			_regExRules.Add(newRegExRule);
		}

		/// <summary>
		/// Empty text is not validated; otherwise ValidateSource signals a bad pattern with
		/// ArgumentException, whose message is appended to the error tooltip and turns the text
		/// red.
		/// </summary>
		private void tb_RegExSource_TextChanged(object sender, EventArgs e)
		{
			if (tb_RegExSource.Text.Length > 0)
			{
				_verRule.RegExSource = tb_RegExSource.Text;
				try
				{
					_verRule.ValidateSource();
					errorProvider.SetError(tb_RegExSource, "");
					tb_RegExSource.ForeColor = System.Drawing.SystemColors.ControlText;
				}
				catch (ArgumentException ex)
				{
					errorProvider.SetIconAlignment(tb_RegExSource, ErrorIconAlignment.MiddleRight);
					errorProvider.SetIconPadding(tb_RegExSource, -20);					
					errorProvider.SetError(tb_RegExSource, Resources.Error_IncorrectRX+"\n"+ex.Message);
					tb_RegExSource.ForeColor = System.Drawing.Color.Red;
				}
			}
		}

		/// <summary>
		/// Same live validation as the source box, but through ValidateTarget on the scratch rule.
		/// </summary>
		private void tbAdvancedRTarget_TextChanged(object sender, EventArgs e)
		{
			if (tbAdvancedRTarget.Text.Length > 0)
			{
				_verRule.RegExTarget = tbAdvancedRTarget.Text;
				try
				{
					_verRule.ValidateTarget();
					errorProvider.SetError(tbAdvancedRTarget, "");
					tbAdvancedRTarget.ForeColor = System.Drawing.SystemColors.ControlText;
				}
				catch (ArgumentException ex)
				{
					errorProvider.SetIconAlignment(tbAdvancedRTarget, ErrorIconAlignment.MiddleRight);
					errorProvider.SetIconPadding(tbAdvancedRTarget, -20);
					errorProvider.SetError(tbAdvancedRTarget, Resources.Error_IncorrectRX+"\n"+ex.Message);
					tbAdvancedRTarget.ForeColor = System.Drawing.Color.Red;
				}
			}
		}

		/// <summary>
		/// SelectedIndex -1 occurs when the fields are reset, and returning here avoids casting a
		/// null SelectedItem.
		/// </summary>
		private void cbbAdvancedCond_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbbAdvancedCond.SelectedIndex == -1)
			{ return; }
			RegExConditionTypes type = ((ConditionType)cbbAdvancedCond.SelectedItem).CondType;
			switch (type)
			{
				case RegExConditionTypes.TargetAndSource:
				case RegExConditionTypes.TargetNotSource:
				case RegExConditionTypes.SourceNotTarget:
				case RegExConditionTypes.DifferentCount:
				case RegExConditionTypes.GroupedSourceNotTarget:
				case RegExConditionTypes.GroupedTargetAndSource:
					tb_RegExSource.Enabled = true;
					tbAdvancedRTarget.Enabled = true;
					break;
				case RegExConditionTypes.SourceOnly:
					tb_RegExSource.Enabled = true;
					tbAdvancedRTarget.Enabled = false;
					break;
				case RegExConditionTypes.TargetOnly:
					tb_RegExSource.Enabled = false;
					tbAdvancedRTarget.Enabled = true;
					break;
			}
		}

		/// <summary>
		/// All four error icons are cleared first. A missing condition returns at once since the
		/// later checks depend on it, while other failures accumulate so every missing field is
		/// flagged together; for example TargetOnly with empty description and empty target sets
		/// two icons and returns false.
		/// </summary>
		private bool CheckForm()
		{
			bool result = true;

			errorProvider.SetError(cbbAdvancedCond, "");
			errorProvider.SetError(tbAdvancedDescr, "");
			errorProvider.SetError(tb_RegExSource, "");
			errorProvider.SetError(tbAdvancedRTarget, "");

			if (cbbAdvancedCond.SelectedItem == null)
			{
				errorProvider.SetIconAlignment(cbbAdvancedCond, ErrorIconAlignment.MiddleRight);
				errorProvider.SetIconPadding(cbbAdvancedCond, -20);
				errorProvider.SetError(cbbAdvancedCond, Resources.Error_ConditionMissiong);
				return false;
			}

			if (tbAdvancedDescr.Text == "")
			{
				errorProvider.SetIconAlignment(tbAdvancedDescr, ErrorIconAlignment.MiddleRight);
				errorProvider.SetIconPadding(tbAdvancedDescr, -20);
				errorProvider.SetError(tbAdvancedDescr, Resources.Error_MissingDescription);
				result = false;
			}

			RegExConditionTypes type = ((ConditionType)cbbAdvancedCond.SelectedItem).CondType;

			switch (type)
			{
				case RegExConditionTypes.TargetAndSource:
				case RegExConditionTypes.TargetNotSource:
				case RegExConditionTypes.SourceNotTarget:
				case RegExConditionTypes.DifferentCount:
				case RegExConditionTypes.GroupedSourceNotTarget:
				case RegExConditionTypes.GroupedTargetAndSource:
					if (tb_RegExSource.Text == "")
					{
						errorProvider.SetIconAlignment(tb_RegExSource, ErrorIconAlignment.MiddleRight);
						errorProvider.SetIconPadding(tb_RegExSource, -20);
						errorProvider.SetError(tb_RegExSource, Resources.Error_MissingSource);
						result = false;
					}
					if (tbAdvancedRTarget.Text == "")
					{
						errorProvider.SetIconAlignment(tbAdvancedRTarget, ErrorIconAlignment.MiddleRight);
						errorProvider.SetIconPadding(tbAdvancedRTarget, -20);
						errorProvider.SetError(tbAdvancedRTarget, Resources.Error_MissingTarget);
						result = false;
					}
					break;
				case RegExConditionTypes.SourceOnly:
					if (tb_RegExSource.Text == "")
					{
						errorProvider.SetIconAlignment(tb_RegExSource, ErrorIconAlignment.MiddleRight);
						errorProvider.SetIconPadding(tb_RegExSource, -20);
						errorProvider.SetError(tb_RegExSource, Resources.Error_MissingSource);
						result = false;
					}
					break;
				case RegExConditionTypes.TargetOnly:
					if (tbAdvancedRTarget.Text == "")
					{
						errorProvider.SetIconAlignment(tbAdvancedRTarget, ErrorIconAlignment.MiddleRight);
						errorProvider.SetIconPadding(tbAdvancedRTarget, -20);
						errorProvider.SetError(tbAdvancedRTarget, Resources.Error_MissingTarget);
						result = false;
					}
					break;
			}
			return result;
		}

		/// <summary>
		/// The whole group is disabled when the project reports IsLCProject; a null project leaves
		/// it enabled.
		/// </summary>
		public void SetUiModeForProject(IProject project)
		{
			groupBox1.Enabled = project != null ? !project.IsLCProject : true;
		}
	}
}
