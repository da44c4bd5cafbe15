/*
 * Edits two lists of style names, inline and structure, held in a NonTranslatableStylesSettings
 * object. The Settings setter stores the object and calls UpdateUI, which clears both text boxes
 * and refills both list boxes; UpdateSettings writes the lists back in order. The two add handlers
 * keep the lists apart by refusing, with an error box, a name already in the other list, and
 * AddItemToList then skips blank and duplicate names. The helpers take the list and text box to
 * act on, so both halves share one code path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI
{
    public partial class NonTranslatableStylesControl : UserControl, IFileTypeSettingsAware<NonTranslatableStylesSettings>
    {
        /// <summary>
        /// Null until the Settings setter runs, and UpdateUI and UpdateSettings dereference it.
        /// </summary>
        NonTranslatableStylesSettings _settings;

        public NonTranslatableStylesControl()
        {
            InitializeComponent();
        }

        private void EnableButtons()
        {
            // Each pair is judged on its own: trimmed text enables Add and a selection enables
            // Remove.
            btnAddInlineStyle.Enabled = (txtInlineStyle.Text.Trim().Length > 0);
            btnRemoveInlineStyle.Enabled = (listInlineStyles.SelectedIndex != -1);
            btnAddStructureStyle.Enabled = (txtStructureStyle.Text.Trim().Length > 0);
            btnRemoveStructureStyle.Enabled = (listStructureStyles.SelectedIndex != -1);
        }

        private void btnAddInlineStyle_Click(object sender, EventArgs e)
        {
            string inlineStyle = txtInlineStyle.Text.Trim();

            // The match is exact and case-sensitive, so "Code" in one list does not block "code"
            // in the other.
            foreach (string structureStyle in listStructureStyles.Items)
            {
                if (structureStyle == inlineStyle)
                {
                    MessageBox.Show(StringResources.EM_InlineExists, StringResources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            AddItemToList(listInlineStyles, txtInlineStyle);
        }

        /// <summary>
        /// Adds the trimmed name only if it is non-empty and not already present by exact match.
        /// Blank input returns at once and leaves the text box as it is. Otherwise the box is
        /// emptied and focused whether or not the name was new.
        /// </summary>
        private void AddItemToList(ListBox listBox, TextBox textBox)
        {
            string styleName = textBox.Text.Trim();
            if (string.IsNullOrEmpty(styleName))
            {
                return;
            }

            if (!listBox.Items.Contains(styleName))
            {
                listBox.Items.Add(styleName);
                textBox.Clear();
                EnableButtons();
            }
            textBox.Text = "";
            textBox.Focus();
        }

        private void listInlineStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            setSelectedItemText(listInlineStyles, txtInlineStyle);
        }

        /// <summary>
        /// With no selection the text box keeps its text, and the buttons are re-evaluated in both
        /// cases.
        /// </summary>
        private void setSelectedItemText(ListBox listBox, TextBox textBox)
        {
            if (listBox.SelectedIndex != -1)
            {
                textBox.Text = listBox.Items[listBox.SelectedIndex].ToString();
            }
            EnableButtons();
        }

        private void txtInlineStyle_TextChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void txtStructureStyle_TextChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void NonTranslatableStyles_Load(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void btnRemoveInlineStyle_Click(object sender, EventArgs e)
        {
            RemoveItemFromList(listInlineStyles, txtInlineStyle);

            txtInlineStyle.Focus();
            EnableButtons();
        }

        /// <summary>
        /// The index to reselect is worked out before removal. With three items, removing index 2
        /// (the last) reselects 1, and removing index 0 reselects 0, which is the item that moved
        /// up. Removing the only item gives -1, which is clamped to 0 but not used because the list
        /// is then empty.
        /// </summary>
        private void RemoveItemFromList(ListBox listBox, TextBox textBox)
        {
            if (listBox.SelectedIndex != -1)
            {
                int selectedIndex = listBox.SelectedIndex == listBox.Items.Count - 1 ? listBox.SelectedIndex - 1 : listBox.SelectedIndex;
                selectedIndex = selectedIndex == -1 ? 0 : selectedIndex;
                listBox.Items.Remove(listBox.Items[listBox.SelectedIndex]);

                if (listBox.Items.Count > 0)
                {
                    // SetSelected raises SelectedIndexChanged, which copies the new selection into
                    // the text box. The clear that follows empties it again, so after a removal
                    // the neighbour is selected and the box is blank.
                    listBox.SetSelected(selectedIndex, true);
                }
            }

            textBox.Text = "";
        }

        private void btnAddStructureStyle_Click(object sender, EventArgs e)
        {
            string structureStyle = txtStructureStyle.Text.Trim();

            foreach (string inlineStyle in listInlineStyles.Items)
            {
                if (inlineStyle == structureStyle)
                {
                    MessageBox.Show(StringResources.EM_StructureExists, StringResources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            AddItemToList(listStructureStyles, txtStructureStyle);
        }

        private void btnRemoveStructureStyle_Click(object sender, EventArgs e)
        {
            RemoveItemFromList(listStructureStyles, txtStructureStyle);

            txtStructureStyle.Focus();
            EnableButtons();
        }

        private void listStructureStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            setSelectedItemText(listStructureStyles, txtStructureStyle);
        }

        internal void UpdateSettings()
        {
            // Each settings list is cleared and rebuilt from its list box, keeping list order.
            _settings.InlineStyles.Clear();
            foreach (object o in listInlineStyles.Items)
            {
                _settings.InlineStyles.Add(o.ToString());
            }

            _settings.StructureStyles.Clear();
            foreach (object o in listStructureStyles.Items)
            {
                _settings.StructureStyles.Add(o.ToString());
            }
        }

        internal void UpdateUI()
        {
            // Text boxes are cleared too, so a half-typed name is dropped on reset or refresh.
            txtInlineStyle.Clear();
            txtStructureStyle.Clear();
            listInlineStyles.Items.Clear();
            listStructureStyles.Items.Clear();

            foreach (string s in _settings.InlineStyles)
            {
                listInlineStyles.Items.Add(s);
            }

            foreach (string s in _settings.StructureStyles)
            {
                listStructureStyles.Items.Add(s);
            }
        }

        public NonTranslatableStylesSettings Settings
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
    }
}
