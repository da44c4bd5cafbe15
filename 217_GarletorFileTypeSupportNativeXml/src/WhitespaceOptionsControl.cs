/*
 * A WinForms panel with one drop-down for WhitespaceProcessorSettings. Each selection is written
 * to the settings at once, with no separate save step.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Shows how whitespace in text is treated, and writes the choice back as the user makes it.
    /// </summary>
    public class WhitespaceOptionsControl : UserControl, IFileTypeSettingsAware<WhitespaceProcessorSettings>
    {
        private readonly ComboBox _whitespaceComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private WhitespaceProcessorSettings _settings;

        public WhitespaceOptionsControl()
        {
            // These strings are stored in WhitespaceSetting exactly as listed and matched exactly
            // on load.
            _whitespaceComboBox.Items.AddRange(new object[] { "AlwaysPreserve", "NormalizeWithXmlSpaceOverride", "AlwaysNormalize" });
            // Nothing is written while no settings are assigned or nothing is selected. UpdateUI's
            // own selection also fires this handler, which writes the same value back.
            _whitespaceComboBox.SelectedIndexChanged += (s, e) => { if (_settings != null && _whitespaceComboBox.SelectedItem != null) _settings.WhitespaceSetting = (string)_whitespaceComboBox.SelectedItem; };
            Controls.Add(_whitespaceComboBox);
        }

        public WhitespaceProcessorSettings Settings
        {
            get { return _settings; }
            set { _settings = value; UpdateUI(); }
        }

        public void UpdateUI()
        {
            if (_settings == null) return;
            // A stored value that is not one of the three items leaves the current selection
            // unchanged.
            _whitespaceComboBox.SelectedItem = _settings.WhitespaceSetting;
        }
    }
}
