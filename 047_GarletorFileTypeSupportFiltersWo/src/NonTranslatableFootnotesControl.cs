/*
 * Edits a list of footnote marks and a tag-or-text choice held in a
 * NonTranslatableFootnotesSettings object. The Settings setter stores the object and fills the
 * list and checkbox from it through UpdateUI, and UpdateSettings copies them back, so Settings
 * must be set before either runs. Between those calls the list box, not the settings object, holds
 * the working marks, because the add and delete handlers touch only the list box. Each handler
 * ends in EnableButtons, so Add is live only for non-blank text and Delete only while an entry is
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI
{
    public partial class NonTranslatableFootnotesControl : UserControl, IFileTypeSettingsAware<NonTranslatableFootnotesSettings>
    {
        /// <summary>
        /// Null until the Settings setter runs, and UpdateUI and UpdateSettings dereference it.
        /// </summary>
        private NonTranslatableFootnotesSettings _settings;


        public NonTranslatableFootnotesControl()
        {
            InitializeComponent();
        }

        private void EnableButtons()
        {
            // Trimming makes whitespace-only input such as "  " count as empty.
            btnAdd.Enabled = (txtDocFootnoteMark.Text.Trim().Length > 0);
            btnDeleteFootnoteMark.Enabled = (listDocFoonoteMarks.SelectedIndex != -1);
        }

        /// <summary>
        /// Adds the trimmed text unless an identical string is already listed, matched exactly and
        /// case-sensitively. A duplicate is dropped without notice, but the text box is cleared
        /// either way.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            bool exists = false;
            string footnoteMark = txtDocFootnoteMark.Text.Trim();

            if (!string.IsNullOrEmpty(footnoteMark))
            {
                foreach (string mark in listDocFoonoteMarks.Items)
                {
                    if (footnoteMark == mark)
                    {
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                {
                    listDocFoonoteMarks.Items.Add(footnoteMark);
                }
            }

            txtDocFootnoteMark.Text = "";
            txtDocFootnoteMark.Focus();

            EnableButtons();
        }

        private void listDocFoonoteMarks_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listDocFoonoteMarks.SelectedIndex != -1)
            {
                // Copying the selection into the text box raises TextChanged, which turns Add back
                // on.
                txtDocFootnoteMark.Text = listDocFoonoteMarks.Items[listDocFoonoteMarks.SelectedIndex].ToString();
            }
            EnableButtons();
        }

        private void txtDocFootnoteMark_TextChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void NonTranslatableFootnotesEndnotes_Load(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void btnDeleteFootnoteMark_Click(object sender, EventArgs e)
        {
            if (listDocFoonoteMarks.SelectedIndex != -1)
            {
                // Removes by value, which is the selected entry because the add handler keeps
                // duplicates out.
                listDocFoonoteMarks.Items.Remove(listDocFoonoteMarks.Items[listDocFoonoteMarks.SelectedIndex]);
            }
            txtDocFootnoteMark.Text = "";
            EnableButtons();
        }

        public string FootnoteEndnoteCustomMarkRepresentation
        {
            get
            {
                // A checked box maps to "Tag" and an unchecked one to "Text".
                if (checkDocEndnoteMark.Checked)
                {
                    return "Tag";
                }
                else
                {
                    return "Text";
                }
            }
        }

        internal void UpdateSettings()
        {
            // The stored list is rebuilt in list-box order, so reordering or removal in the UI
            // carries over.
            _settings.FootnoteMarks.Clear();
            foreach (object o in listDocFoonoteMarks.Items)
            {
                _settings.FootnoteMarks.Add(o.ToString());
            }

            _settings.FootnoteEndnoteCustomMarkRepresentation = FootnoteEndnoteCustomMarkRepresentation;
        }

        internal void UpdateUI()
        {
            listDocFoonoteMarks.Items.Clear();
            foreach (string s in _settings.FootnoteMarks)
            {
                listDocFoonoteMarks.Items.Add(s);
            }

            // Any stored value other than exactly "Text", null included, checks the box, so it is
            // saved back as "Tag".
            checkDocEndnoteMark.Checked = (_settings.FootnoteEndnoteCustomMarkRepresentation != "Text");
        }

        public NonTranslatableFootnotesSettings Settings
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
