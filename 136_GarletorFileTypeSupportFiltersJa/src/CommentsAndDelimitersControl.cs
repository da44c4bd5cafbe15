/*
 * Edits a CommentsAndDelimitersSettings object through a check box and two matching add/remove
 * lists, one for comments and one for delimiters. Assigning Settings stores the object and calls
 * UpdateUI, which copies the flag and both string lists into the controls. After that, every add,
 * remove or check change writes straight into that same object, so each list box and its settings
 * list are kept in step by hand. Text edits and list selections only call UpdateButtons, which
 * enables each Add button when its text box has text and each Remove button when its list has a
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.JavaResource.WinUI
{
    public partial class CommentsAndDelimitersControl : UserControl, IFileTypeSettingsAware<CommentsAndDelimitersSettings>
    {
        #region Private Members

        private CommentsAndDelimitersSettings settings;

        #endregion

        public CommentsAndDelimitersControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Requires settings to be assigned first; setting Checked here fires
        /// cb_TranslateComments_CheckedChanged, which writes the same value back.
        /// </summary>
        public void UpdateUI()
        {
            cb_TranslateComments.Checked = settings.TranslateComments;

            ReloadListBox(settings.Comments, lb_Comments);

            ReloadListBox(settings.Delimiters, lb_Delimiters);
        }

        /// <summary>
        /// Clears the list box and then adds each string in values, in order; later changes to
        /// values do not show until the next reload.
        /// </summary>
        private void ReloadListBox(List<string> values, ListBox listBox)
        {
            listBox.Items.Clear();

            foreach (string value in values)
            {
                listBox.Items.Add(value);
            }
        }

        #region Private Methods

        private void UpdateButtons()
        {
            b_Remove.Enabled = lb_Comments.SelectedItems.Count > 0;
            b_RemoveD.Enabled = lb_Delimiters.SelectedItems.Count > 0;

            b_AddD.Enabled = tb_Delimiters.Text.Length > 0;
            b_Add.Enabled = tb_Comments.Text.Length > 0;
        }

        private void tb_Comments_TextChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void lb_Comments_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lb_Comments.SelectedItems.Count > 0)
            {
                // Copying the selection into the text box fires tb_Comments_TextChanged, so
                // selecting an entry also enables Add.
                tb_Comments.Text = lb_Comments.SelectedItem.ToString();
            }

            UpdateButtons();
        }

        private void tb_Delimiters_TextChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void lb_Delimiters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lb_Delimiters.SelectedItems.Count > 0)
            {
                tb_Delimiters.Text = lb_Delimiters.SelectedItem.ToString();
            }

            UpdateButtons();
        }

        private void b_Add_Click(object sender, EventArgs e)
        {
            string comment = tb_Comments.Text;

            // Duplicates are checked against the list box, not the settings list: adding "#" twice
            // stores it once, but the text box is still cleared.
            if (!lb_Comments.Items.Contains(comment))
            {
                lb_Comments.Items.Add(comment);

                settings.Comments.Add(comment);
            }

            // Clearing the text fires TextChanged, which disables Add until new text is typed.
            tb_Comments.Text = "";

            UpdateButtons();
        }

        private void b_AddD_Click(object sender, EventArgs e)
        {
            string delimiter = tb_Delimiters.Text;

            if (!lb_Delimiters.Items.Contains(delimiter))
            {
                lb_Delimiters.Items.Add(delimiter);

                settings.Delimiters.Add(delimiter);
            }

            tb_Delimiters.Text = "";

            UpdateButtons();
        }

        private void b_Remove_Click(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is selected, so the cast gives null and nothing is
            // removed; otherwise Remove drops the first equal entry from both collections.
            string comment = lb_Comments.SelectedItem as string;

            if (comment != null)
            {
                lb_Comments.Items.Remove(comment);
                settings.Comments.Remove(comment);
            }

            tb_Comments.Text = "";

            UpdateButtons();
        }

        private void b_RemoveD_Click(object sender, EventArgs e)
        {
            string delimiter = lb_Delimiters.SelectedItem as string;

            if (delimiter != null)
            {
                lb_Delimiters.Items.Remove(delimiter);

                settings.Delimiters.Remove(delimiter);
            }

            tb_Delimiters.Text = "";

            UpdateButtons();
        }

        private void cb_TranslateComments_CheckedChanged(object sender, EventArgs e)
        {
            settings.TranslateComments = cb_TranslateComments.Checked;
        }

        #endregion

        #region Public Properties

        public CommentsAndDelimitersSettings Settings
        {
            get
            {
                return settings;
            }

            set
            {
                settings = value;

                UpdateUI();
            }
        }

        #endregion
    }
}
