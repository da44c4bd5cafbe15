/*
 * A WinForms panel that edits XmlSubContentSettings. Assigning Settings fills the check box, the
 * XPath box and the file type list, and UpdateSettings writes them back.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Shows whether embedded content is processed, the XPath of the elements that hold it and the file type that
    /// processes it (chosen from <see cref="SubContentFileTypeConfigurationIds"/>); <see cref="UpdateSettings"/> writes
    /// the edits back.
    /// </summary>
    public class SubContentOptionsControl : UserControl, IFileTypeSettingsAware<XmlSubContentSettings>
    {
        private readonly CheckBox _enableCheckBox = new CheckBox { Dock = DockStyle.Top, Text = "Process embedded content" };
        private readonly TextBox _xpathTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly ComboBox _fileTypeComboBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private XmlSubContentSettings _settings;

        public SubContentOptionsControl()
        {
            // The controls are added in reverse because top-docked controls stack with the last
            // added on top. This puts the check box first and the file type list last.
            Controls.Add(_fileTypeComboBox);
            Controls.Add(_xpathTextBox);
            Controls.Add(_enableCheckBox);
        }

        /// <summary>
        /// Only UpdateUI reads this list. Set it before Settings, or call UpdateUI again after
        /// changing it, for the list to show these ids.
        /// </summary>
        public List<string> SubContentFileTypeConfigurationIds { get; set; }

        public XmlSubContentSettings Settings
        {
            get { return _settings; }
            set { _settings = value; UpdateUI(); }
        }

        public void UpdateUI()
        {
            // The list is rebuilt on every UpdateUI call, even when no settings are assigned.
            _fileTypeComboBox.Items.Clear();
            if (SubContentFileTypeConfigurationIds != null)
            {
                foreach (string id in SubContentFileTypeConfigurationIds)
                {
                    _fileTypeComboBox.Items.Add(id);
                }
            }
            if (_settings == null) return;
            _enableCheckBox.Checked = _settings.EnableSubContent;
            _xpathTextBox.Text = _settings.SubContentXPath;
            // The list was just cleared, so if the stored id isn't among the listed ids, nothing
            // is selected.
            _fileTypeComboBox.SelectedItem = _settings.SubContentFileTypeConfigurationId;
        }

        public void UpdateSettings()
        {
            if (_settings == null) return;
            _settings.EnableSubContent = _enableCheckBox.Checked;
            _settings.SubContentXPath = _xpathTextBox.Text;
            // With nothing selected, the stored id is kept, so an id missing from the list
            // survives a save.
            if (_fileTypeComboBox.SelectedItem != null)
            {
                _settings.SubContentFileTypeConfigurationId = (string)_fileTypeComboBox.SelectedItem;
            }
        }
    }
}
