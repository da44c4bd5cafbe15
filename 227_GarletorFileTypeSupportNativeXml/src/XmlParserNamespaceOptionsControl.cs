/*
 * User control for editing XML namespace declarations and choosing whether the document's own
 * declarations or the user's list are used. Assigning FilterDefinitionAdministrator loads the
 * namespaces into list rows and sets the radio buttons. Add, Edit and Remove change only the rows
 * and the objects they hold. The radio buttons write the usage straight into _ParserSettings. Save
 * copies the rows back into the settings and persists them.
 */
using System;
using System.Windows.Forms;

using Garletor.FileTypeSupport.Framework.AdministrationApi;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.Desktop.Platform.Configuration;

using Garletor.Desktop.Platform.Services;

namespace Garletor.FileTypeSupport.Native.Xml
{
    public partial class XmlParserNamespaceOptionsControl : UserControl
    {
        #region Constructors

        public XmlParserNamespaceOptionsControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Namespace settings administrator of the package
        /// </summary>
        public IFilterDefinitionAdministrator
            FilterDefinitionAdministrator
        {
            set
            {
                _FilterDefinitionAdministrator = value;
                // The administrator is handed to the settings object before its Namespaces and
                // NamespaceUsage are read below.
                _ParserSettings.FilterDefinitionAdministrator = value;

                // Clearing first means assigning the administrator again reloads the list instead
                // of appending duplicate rows.
                _listView_Namespaces.Items.Clear();
                foreach (XmlParserNamespace ns in _ParserSettings.Namespaces)
                {
                    XmlParserNamespaceListViewItem item =
                        new XmlParserNamespaceListViewItem(ns);
                    _listView_Namespaces.Items.Add(item);
                }

                // Any usage other than Document selects the user radio button. Checking a button
                // raises CheckedChanged, which writes the same value back to _ParserSettings.
                if (_ParserSettings.NamespaceUsage == XmlParserSettings.NamespaceUse.Document)
                {
                    _radioButton_UseDocumentDeclarations.Checked = true;
                }
                else
                {
                    _radioButton_UseUserDeclarations.Checked = true;
                }

                // After a reload no row is selected, so Edit and Remove become disabled.
                UpdateButtons();
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Each list row holds an XmlParserNamespace object. Save clears this object's Namespaces
        /// list and refills it from those rows.
        /// </summary>
        private FilterSettings.XmlParserSettings _ParserSettings =
            new FilterSettings.XmlParserSettings();
        private IFilterDefinitionAdministrator _FilterDefinitionAdministrator;

        #endregion

        #region Public Methods

        /// <summary>
        /// Saves options to the package
        /// </summary>
        public void Save()
        {
            // The list is rebuilt in row order. Removed rows are dropped, and edits are already in
            // the objects the rows hold.
            _ParserSettings.Namespaces.Clear();

            foreach (XmlParserNamespaceListViewItem item
                     in _listView_Namespaces.Items)
            {
                _ParserSettings.Namespaces.Add(
                    item.Namespace);
            }
            _ParserSettings.SaveNamespaces();
        }
        #endregion

        #region EventHandlers

        private void _button_Add_Click(object sender, EventArgs e)
        {
            XmlParserNamespaceForm form =
                new XmlParserNamespaceForm();
            form.Text = XmlFilterResources.AddNamespaceTitle;
            DialogResult result = form.ShowDialog();
            // Only Cancel aborts. Any other dialog result goes on to add the entry.
            if (result == DialogResult.Cancel) return;

            foreach (XmlParserNamespaceListViewItem item
                in _listView_Namespaces.Items)
            {
                // The prefix match uses string equality, so it is case-sensitive: "ns" and "NS"
                // can both be added. URIs are not compared.
                if (form.Prefix == item.Namespace.Prefix)
                {
                    MessageBox.Show(XmlFilterResources.DuplicateNamespacePrefix,
                        XmlFilterResources.DuplicateNamespacePrefixTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            XmlParserNamespace ns =
                new XmlParserNamespace(form.Prefix, form.Uri);
            XmlParserNamespaceListViewItem newItem =
                new XmlParserNamespaceListViewItem(ns);

            // The new row stays in the list only and is written to the settings on the next Save.
            _listView_Namespaces.Items.Add(newItem);
        }

        private void _button_Edit_Click(object sender, EventArgs e)
        {
            // Edit works on exactly one selected row, matching the rule UpdateButtons uses.
            if (_listView_Namespaces.SelectedIndices.Count != 1) return;

            XmlParserNamespaceListViewItem item =
                (XmlParserNamespaceListViewItem)
                _listView_Namespaces.Items[
                _listView_Namespaces.SelectedIndices[0]];

            XmlParserNamespaceForm form =
                new XmlParserNamespaceForm();
            form.Prefix = item.Namespace.Prefix;
            form.Uri = item.Namespace.Uri;
            form.Text = XmlFilterResources.EditNamespaceTitle;
            DialogResult result = form.ShowDialog();
            if (result == DialogResult.Cancel) return;

            // The row's own namespace object is changed in place, and RefreshItem then redraws the
            // row from it.
            item.Namespace.Prefix = form.Prefix;
            item.Namespace.Uri = form.Uri;
            item.RefreshItem();
        }

        private void _button_Remove_Click(object sender, EventArgs e)
        {
            if (_listView_Namespaces.SelectedIndices.Count != 1) return;

            _listView_Namespaces.Items.RemoveAt(
                _listView_Namespaces.SelectedIndices[0]);
            // Re-evaluates Edit and Remove after the selected row is removed.
            UpdateButtons();
        }

        private void
            _radioButton_UseDocumentDeclarations_CheckedChanged(
            object sender, EventArgs e)
        {
            UpdateUseDeclarationSettings();
        }

        private void
            _radioButton_UseUserDeclarations_CheckedChanged(
            object sender, EventArgs e)
        {
            UpdateUseDeclarationSettings();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Both radio handlers call this, and a switch raises CheckedChanged on each button.
        /// Because the result depends only on the document button's Checked state, the last call
        /// leaves the correct value whichever button fires first.
        /// </summary>
        private void UpdateUseDeclarationSettings()
        {
            if (_radioButton_UseDocumentDeclarations.Checked)
            {
                _ParserSettings.NamespaceUsage =
                    XmlParserSettings.NamespaceUse.Document;
            }
            else
            {
                _ParserSettings.NamespaceUsage =
                    XmlParserSettings.NamespaceUse.User;
            }
        }

        private void UpdateButtons()
        {
            // Edit and Remove are enabled only when exactly one row is selected. For example, two
            // selected rows, or an empty list, leave both disabled.
            if (   _listView_Namespaces.SelectedIndices.Count != 1
                || _listView_Namespaces.Items.Count == 0)
            {
                _button_Edit.Enabled   = false;
                _button_Remove.Enabled = false;
            }
            else
            {
                _button_Edit.Enabled   = true;
                _button_Remove.Enabled = true;
            }
        }
        #endregion

        private void _listView_Namespaces_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }
    }
}
