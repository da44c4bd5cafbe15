/*
 * Binds two settings strings to drop-down lists whose item positions match BomValues and
 * XmlLangValues. A selection change writes the matching string into the settings at once, so the
 * page needs no save step. UpdateUI goes the other way, guarded by _updating so that its own index
 * changes are not written back.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.Writer
{
    /// <summary>
    /// How the target file is written: the UTF-8 byte-order mark (kept as the original has it, always added or
    /// removed) and which xml:lang attributes get the target language. The choices go into the settings as they
    /// are made.
    /// </summary>
    public class WriterOptionsControl : UserControl, IFileTypeSettingsAware<XmlWriterSettings>
    {
        private static readonly string[] BomValues = { "Preserve", "AddIfMissing", "RemoveIfPresent" };
        private static readonly string[] XmlLangValues = { "ChangeSourceToTarget", "ChangeAllToTarget", "DoNotChange" };
        private readonly ComboBox _bomComboBox = new ComboBox { Name = "bomComboBox", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox _xmlLangComboBox = new ComboBox { Name = "xmlLangComboBox", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private XmlWriterSettings _settings;
        /// <summary>
        /// This flag is true only while UpdateUI sets the combo boxes, so their change handlers
        /// skip writing.
        /// </summary>
        private bool _updating;

        public WriterOptionsControl()
        {
            _bomComboBox.Items.AddRange(new object[] { "Keep the byte-order mark as the original has it", "Add a UTF-8 byte-order mark", "Remove the UTF-8 byte-order mark" });
            _xmlLangComboBox.Items.AddRange(new object[] { "Change xml:lang of the source language to the target language", "Change every xml:lang to the target language", "Do not change xml:lang" });
            _bomComboBox.SelectedIndexChanged += (sender, e) => { if (!_updating && _settings != null) _settings.WriteUtf8Bom = BomValues[_bomComboBox.SelectedIndex]; };
            _xmlLangComboBox.SelectedIndexChanged += (sender, e) => { if (!_updating && _settings != null) _settings.XmlLangSetting = XmlLangValues[_xmlLangComboBox.SelectedIndex]; };
            // The controls are added bottom-up because top docking stacks the last-added control
            // highest. As a result, the byte-order mark label and list appear first, then the
            // xml:lang ones.
            Controls.Add(_xmlLangComboBox);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = "xml:lang attributes" });
            Controls.Add(_bomComboBox);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = "UTF-8 byte-order mark" });
        }

        public XmlWriterSettings Settings
        {
            get => _settings;
            set
            {
                _settings = value;
                UpdateUI();
            }
        }

        public void UpdateUI()
        {
            if (_settings == null)
            {
                return;
            }
            _updating = true;
            // An unknown or null stored value gives IndexOf -1, which Max turns into 0. The first
            // item is shown, and since _updating is set, the stored value is left as it was until
            // the user picks one.
            _bomComboBox.SelectedIndex = System.Math.Max(0, System.Array.IndexOf(BomValues, _settings.WriteUtf8Bom));
            _xmlLangComboBox.SelectedIndex = System.Math.Max(0, System.Array.IndexOf(XmlLangValues, _settings.XmlLangSetting));
            _updating = false;
        }
    }
}
