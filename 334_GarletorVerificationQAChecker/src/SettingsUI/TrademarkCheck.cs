/*
 * Settings panel for a trademark check. A checkbox turns the check on, a severity drop-down picks
 * its level, and a list holds trademark strings that are edited through the split button's context
 * menu. The public properties pass straight through to those child controls, which hold the state.
 * Selecting one row copies its text into the text box. Update writes the box back to the selected
 * row, and Add appends the box as a new row.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.ProjectApi;
using Garletor.Verification.QAChecker.Properties;

namespace Garletor.Verification.QAChecker.SettingsUI
{
    public partial class TrademarkCheck : UserControl
    {
        public bool CheckTrademarks
        {
            get
            {
                return cb_TrademarkCheck.Checked;
            }
            set
            {
                cb_TrademarkCheck.Checked = value;
            }
        }

        public int SeverityCheckTradeMarks
        {
            get
            {
                return sev_TrademarkCheck.ErrorNumber;
            }
            set
            {
                sev_TrademarkCheck.ErrorNumber = value;
            }
        }

        /// <summary>
        /// Nothing is copied here; both accessors go straight to the list control's TradeMarks
        /// property.
        /// </summary>
        public ObservableList<string> TrademarksSymbols
        {
            get
            {
                return lv_TrademarkStrings.TradeMarks;
            }
            set
            {
                lv_TrademarkStrings.TradeMarks = value;
            }
        }

        public TrademarkCheck()
        {
            InitializeComponent();
            // The severity drop-down is handed to Helper.SetItems only after InitializeComponent
            // has created it.
            Helper.SetItems(sev_TrademarkCheck);
        }

        private void cMS_Action_Opening(object sender, CancelEventArgs e)
        {
            // Items are looked up by key. The designer sets each Name to its field name, so nameof
            // matches; a mismatch would return null.
            if (lv_TrademarkStrings.Items.Count == 0)
            {
                cMS_Action.Items[nameof(removeItemToolStripMenuItem)].Enabled = false;
                cMS_Action.Items[nameof(cleanItemsToolStripMenuItem)].Enabled = false;
                cMS_Action.Items[nameof(updateItemToolStripMenuItem)].Enabled = false;
            }
            else
            {
                foreach (ToolStripItem item in cMS_Action.Items)
                {
                    item.Enabled = true;
                }
            }
            // This pass runs second, so it overrides the first for Remove and Update. For example,
            // 3 rows with none selected leaves only Add and Clean enabled, while an empty list
            // leaves only Add.
            if (lv_TrademarkStrings.SelectedItems.Count == 0)
            {
                cMS_Action.Items[nameof(removeItemToolStripMenuItem)].Enabled = false;
                cMS_Action.Items[nameof(updateItemToolStripMenuItem)].Enabled = false;
            }
            else
            {
                cMS_Action.Items[nameof(removeItemToolStripMenuItem)].Enabled = true;
                cMS_Action.Items[nameof(updateItemToolStripMenuItem)].Enabled = true;
            }
        }

        /// <summary>
        /// The checkbox itself stays enabled so the check can be turned back on. Setting
        /// CheckTrademarks also lands here, but only when the value actually changes.
        /// </summary>
        private void cb_TrademarkCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                tb_TradeMarkString.Enabled = true;
                b_Action.Enabled = true;
                lv_TrademarkStrings.Enabled = true;
                sev_TrademarkCheck.Enabled = true;
            }
            else
            {
                tb_TradeMarkString.Enabled = false;
                b_Action.Enabled = false;
                lv_TrademarkStrings.Enabled = false;
                sev_TrademarkCheck.Enabled = false;
            }
        }

        private void cMS_Action_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu is closed before any error message from the checks below is shown.
            cMS_Action.Hide();
            if (e.ClickedItem.Name == nameof(removeItemToolStripMenuItem))
            {
                foreach (ListViewItem item in lv_TrademarkStrings.SelectedItems)
                {
                    lv_TrademarkStrings.Items.Remove(item);
                }
            }
            if (e.ClickedItem.Name == nameof(cleanItemsToolStripMenuItem))
            {
                lv_TrademarkStrings.Items.Clear();
            }

            if (e.ClickedItem.Name == nameof(updateItemToolStripMenuItem))
            {
                if (tb_TradeMarkString.Text == "")
                {
                    GlobalServices.MessageService.ShowError(Resources.Error_FillAll, Resources.T_Error);
                    return;
                }
                if (lv_TrademarkStrings.SelectedItems.Count != 0)
                {
                    // With rows "TM" and "®" and "TM" selected: a box of "TM" just clears the box,
                    // "®" reports that it already exists, and "©" renames the selected row. If
                    // nothing is selected, Update does nothing.
                    if (tb_TradeMarkString.Text == lv_TrademarkStrings.SelectedItems[0].Text)
                    {
                        tb_TradeMarkString.Text = "";
                        return;
                    }
                    foreach (ListViewItem item in lv_TrademarkStrings.Items)
                    {
                        if (item.Text == tb_TradeMarkString.Text)
                        {
                            GlobalServices.MessageService.ShowError(Resources.Error_Exists, Resources.T_Error);
                            return;
                        }
                    }
                    lv_TrademarkStrings.SelectedItems[0].Text = tb_TradeMarkString.Text;
                }
            }
            if (e.ClickedItem.Name == nameof(addItemToolStripMenuItem))
            {
                if (tb_TradeMarkString.Text == "")
                {
                    GlobalServices.MessageService.ShowError(Resources.Error_FillAll, Resources.T_Error);
                    return;
                }

                // Duplicates are found by exact, case-sensitive text, so "tm" and "TM" can both be
                // added.
                foreach (ListViewItem item in lv_TrademarkStrings.Items)
                {
                    if (item.Text == tb_TradeMarkString.Text)
                    {
                        GlobalServices.MessageService.ShowError(Resources.Error_Exists, Resources.T_Error);
                        return;
                    }
                }
                lv_TrademarkStrings.Items.Add(tb_TradeMarkString.Text);
            }
        }

        private void TrademarkCheck_Resize(object sender, System.EventArgs e)
        {
            // Keeps the single column 5 pixels narrower than the list. For example, a
            // 300-pixel-wide list gets a 295-pixel column.
            lv_TrademarkStrings.Columns[0].Width = lv_TrademarkStrings.Width - 5;
        }

        private void lv_TrademarkStrings_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only a single selection fills the text box. Deselecting or selecting several rows
            // leaves the text as it was.
            if (lv_TrademarkStrings.SelectedItems.Count == 1)
            {
                tb_TradeMarkString.Text = lv_TrademarkStrings.SelectedItems[0].Text;
            }
        }

        public void SetUiModeForProject(IProject project)
        {
            // groupBox1 holds every control on the panel, so it is disabled only when IsLCProject
            // is true. A null project leaves the panel enabled.
            groupBox1.Enabled = !(project?.IsLCProject ?? false);
        }
    }
}
