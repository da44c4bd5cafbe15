/*
 * Edits a list of start/end text pairs held in NonTranslatableTextSettings.StartEndTokens, shown
 * as two list boxes whose items are matched by index. The user types a start and an end text, and
 * Add appends them to both lists. Selecting a start item loads the pair back into the text boxes,
 * and Delete removes the pair at that index. Text box handlers flag a start that does not begin
 * with "{" or an end that does not end with "}", and every handler reruns EnableButtons. UpdateUI
 * fills the lists from the settings, and UpdateSettings rebuilds the settings from the lists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI
{
    /// <summary>
    /// User interface controll (to show up inside Studio) for the Word 2003 filter settings
    /// </summary>
    public partial class NonTranslatableTextsControl : UserControl, IFileTypeSettingsAware<NonTranslatableTextSettings>
    {
        private NonTranslatableTextSettings _settings;

        /// <summary>
        /// Our control
        /// </summary>
        public NonTranslatableTextsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Add needs both trimmed texts to be non-empty, and Delete needs a selected start item.
        /// The end list's SelectionMode is None, so only the start list's selection counts.
        /// </summary>
        private void EnableButtons()
        {
            btnDocAddNonXlatableText.Enabled = (txtDocNonXlatableTextStart.Text.Trim().Length > 0) && (txtDocNonXlatableTextEnd.Text.Trim().Length > 0);
            btnDocDeleteNonXlatableText.Enabled = listDocNonXlatableTextsStart.SelectedIndex != -1;
        }

        private void btnDocAddNonXlatableText_Click(object sender, EventArgs e)
        {
            bool bIsDuplicate = false;
            String sNewNonXlatableTextsStart = txtDocNonXlatableTextStart.Text.Trim();
            String sNewNonXlatableTextsEnd = txtDocNonXlatableTextEnd.Text.Trim();
            // Duplicates are judged on the start text alone, with an exact case-sensitive
            // comparison. A duplicate adds nothing and leaves both boxes filled.
            if (!string.IsNullOrEmpty(sNewNonXlatableTextsStart))
            {
                // Check for duplicates first:
                // ---------------------------------
                foreach (string s in listDocNonXlatableTextsStart.Items)
                {
                    if (sNewNonXlatableTextsStart == s) { bIsDuplicate = true; break; }
                }

                if (!bIsDuplicate)
                {
                    // Adding to both lists in one step keeps index i of the start list paired with
                    // index i of the end list.
                    listDocNonXlatableTextsStart.Items.Add(sNewNonXlatableTextsStart);
                    listDocNonXlatableTextsEnd.Items.Add(sNewNonXlatableTextsEnd);
                    txtDocNonXlatableTextEnd.Clear();
                    txtDocNonXlatableTextStart.Clear();
                }
            }
            txtDocNonXlatableTextStart.Focus();
            EnableButtons();
        }

        private void listDocNonXlatableTextsStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listDocNonXlatableTextsStart.SelectedIndex != -1)
            {
                txtDocNonXlatableTextStart.Text = listDocNonXlatableTextsStart.Items[listDocNonXlatableTextsStart.SelectedIndex].ToString();

                // Guards against an end list shorter than the start list; in that case the end box
                // keeps its current text.
                if (listDocNonXlatableTextsEnd.Items.Count > listDocNonXlatableTextsStart.SelectedIndex)
                {
                    txtDocNonXlatableTextEnd.Text = listDocNonXlatableTextsEnd.Items[listDocNonXlatableTextsStart.SelectedIndex].ToString();
                }
            }


            EnableButtons();
        }

        private void txtDocNonXlatableTextStart_TextChanged(object sender, EventArgs e)
        {
            // The error icon and red text are only a warning and do not affect EnableButtons, so
            // Add stays enabled. The test uses the untrimmed text, so " {a" is flagged even though
            // Add would store "{a".
            if (!txtDocNonXlatableTextStart.Text.StartsWith("{") && txtDocNonXlatableTextStart.Text.Length > 0)
            {
                errorProvider.SetIconAlignment(txtDocNonXlatableTextStart, ErrorIconAlignment.MiddleRight);
                // A negative padding draws the icon over the right end of the box instead of
                // beside it.
                errorProvider.SetIconPadding(txtDocNonXlatableTextStart, -20);
                errorProvider.SetError(txtDocNonXlatableTextStart, StringResources.Error_NonTransTextStart);
                txtDocNonXlatableTextStart.ForeColor = Color.Red;
            }
            else
            {
                errorProvider.SetError(txtDocNonXlatableTextStart, "");
                txtDocNonXlatableTextStart.ForeColor = Color.Black;
            }
            EnableButtons();
        }

        private void txtDocNonXlatableTextEnd_TextChanged(object sender, EventArgs e)
        {
            if (!txtDocNonXlatableTextEnd.Text.EndsWith("}") && txtDocNonXlatableTextEnd.Text.Length > 0)
            {
                errorProvider.SetIconAlignment(txtDocNonXlatableTextEnd, ErrorIconAlignment.MiddleRight);
                errorProvider.SetIconPadding(txtDocNonXlatableTextEnd, -20);
                errorProvider.SetError(txtDocNonXlatableTextEnd, StringResources.Error_NonTransTextEnd);
                txtDocNonXlatableTextEnd.ForeColor = Color.Red;
            }
            else
            {
                errorProvider.SetError(txtDocNonXlatableTextEnd, "");
                txtDocNonXlatableTextEnd.ForeColor = Color.Black;
            }
            EnableButtons();
        }

        private void NonTranslatableTexts_Load(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void btnDocDeleteNonXlatableText_Click(object sender, EventArgs e)
        {
            if (listDocNonXlatableTextsStart.SelectedIndex != -1)
            {
                int index = listDocNonXlatableTextsStart.SelectedIndex;
                // Remove deletes the first item equal to the selected one; because Add refuses
                // duplicate start texts, that is the item at index.
                listDocNonXlatableTextsStart.Items.Remove(listDocNonXlatableTextsStart.Items[index]);
                if (listDocNonXlatableTextsEnd.Items.Count > index)
                {
                    listDocNonXlatableTextsEnd.Items.RemoveAt(index);
                }

                // Clearing the boxes fires their TextChanged handlers, which also remove any error
                // icon.
                txtDocNonXlatableTextStart.Text = "";
                txtDocNonXlatableTextEnd.Text = "";
            }
            EnableButtons();
        }

        #region IFileTypeSettingsAware

        internal void UpdateSettings()
        {
            // The token collection is rebuilt from scratch, so pairs deleted in the lists
            // disappear. Only as many pairs as the shorter list holds are copied; for example, 3
            // start and 2 end items give 2 pairs.
            _settings.StartEndTokens.Clear();

            int count = listDocNonXlatableTextsStart.Items.Count;
            int count2 = listDocNonXlatableTextsEnd.Items.Count;

            if (count > count2)
                count = count2;

            for (int i = 0; i < count; i++)
            {
                _settings.StartEndTokens.Add(listDocNonXlatableTextsStart.Items[i].ToString(), listDocNonXlatableTextsEnd.Items[i].ToString());
            }
        }

        /// <summary>
        /// Update the UI
        /// </summary>
        public void UpdateUI()
        {
            listDocNonXlatableTextsEnd.Items.Clear();
            listDocNonXlatableTextsStart.Items.Clear();

            // Keys go to the start list and values to the end list in the same pass, so both lists
            // get the same length and aligned indexes.
            foreach (var item in _settings.StartEndTokens)
            {
                listDocNonXlatableTextsEnd.Items.Add(item.Value);
                listDocNonXlatableTextsStart.Items.Add(item.Key);
            }
        }

        /// <summary>
        /// Holds the settings
        /// </summary>
        public NonTranslatableTextSettings Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                _settings = value;
                UpdateUI();
            }
        }

        #endregion
    }

}
