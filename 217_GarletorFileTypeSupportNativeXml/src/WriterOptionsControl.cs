/*
 * A WinForms panel with two drop-downs for XmlWriterSettings, one for the UTF-8 BOM and one for
 * xml:lang. Each selection is written to the settings as soon as it is made.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Shows how the writer writes the BOM and xml:lang values, and writes the choices back as the user makes them.
    /// </summary>
    public class WriterOptionsControl : UserControl, IFileTypeSettingsAware<XmlWriterSettings>
    {
        private readonly ComboBox _bomComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly ComboBox _xmlLangComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private XmlWriterSettings _settings;

        public WriterOptionsControl()
        {
            // The item strings are the values that WriteUtf8Bom and XmlLangSetting hold, stored
            // and matched as they are.
            _bomComboBox.Items.AddRange(new object[] { "Preserve", "AddIfMissing", "RemoveIfPresent" });
            _xmlLangComboBox.Items.AddRange(new object[] { "DoNotChange", "ChangeSourceToTarget", "ChangeAllToTarget" });
            // Nothing is written while settings are unassigned or nothing is selected. Selections
            // made by UpdateUI also land here and write the same value back.
            _bomComboBox.SelectedIndexChanged += (s, e) => { if (_settings != null && _bomComboBox.SelectedItem != null) _settings.WriteUtf8Bom = (string)_bomComboBox.SelectedItem; };
            _xmlLangComboBox.SelectedIndexChanged += (s, e) => { if (_settings != null && _xmlLangComboBox.SelectedItem != null) _settings.XmlLangSetting = (string)_xmlLangComboBox.SelectedItem; };
            // The lists are added in reverse because top-docked controls stack with the last added
            // on top, so the BOM list shows above the xml:lang list.
            Controls.Add(_xmlLangComboBox);
            Controls.Add(_bomComboBox);
        }

        public XmlWriterSettings Settings
        {
            get { return _settings; }
            set { _settings = value; UpdateUI(); }
        }

        public void UpdateUI()
        {
            if (_settings == null) return;
            // A stored string that isn't in a list leaves that list's selection unchanged.
            _bomComboBox.SelectedItem = _settings.WriteUtf8Bom;
            _xmlLangComboBox.SelectedItem = _settings.XmlLangSetting;
        }
    }
}
