/*
 * Maps the whitespace handling setting to one of three radio buttons, and the attribute flag to a
 * check box. This relies on Values and the radio button array sharing indices. UpdateUI looks the
 * stored string up in Values to pick a button. UpdateSettings writes back the Values entry of the
 * checked button, so nothing reaches the settings until it is called.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.WhitespaceNormalization
{
    /// <summary>
    /// How whitespace in text is handled (normalized always, unless xml:space="preserve" says otherwise, or never)
    /// and whether attribute values are normalized too. <see cref="UpdateSettings"/> writes the choice back.
    /// </summary>
    public class WhitespaceNormalizationControl : UserControl, IFileTypeSettingsAware<XmlWhitespaceHandlingSettings>
    {
        /// <summary>
        /// Entry i here is the value of radio button i. Reordering one array without the other
        /// would mismatch the choices.
        /// </summary>
        private static readonly string[] Values = { "AlwaysNormalize", XmlWhitespaceHandlingSettings.NormalizeWithXmlSpaceOverride, "AlwaysPreserve" };
        private readonly RadioButton[] _valueRadioButtons =
        {
            new RadioButton { Name = "alwaysNormalizeRadioButton", Dock = DockStyle.Top, AutoSize = true, Text = WinUIResources.WhitespaceAlwaysNormalize },
            new RadioButton { Name = "normalizeUnlessRadioButton", Dock = DockStyle.Top, AutoSize = true, Text = "Normalize whitespace unless xml:space=\"preserve\" applies" },
            new RadioButton { Name = "alwaysPreserveRadioButton", Dock = DockStyle.Top, AutoSize = true, Text = WinUIResources.WhitespaceAlwaysPreserve }
        };
        private readonly CheckBox _attributesCheckBox = new CheckBox { Name = "attributesCheckBox", Dock = DockStyle.Top, AutoSize = true, Text = "Normalize whitespace in attribute values" };
        private XmlWhitespaceHandlingSettings _settings;

        public WhitespaceNormalizationControl()
        {
            Controls.Add(_attributesCheckBox);
            // The buttons are added in reverse, after the check box, so that with top docking they
            // appear in array order and the check box sits below them.
            for (var i = _valueRadioButtons.Length - 1; i >= 0; i--)
            {
                Controls.Add(_valueRadioButtons[i]);
            }
        }

        public XmlWhitespaceHandlingSettings Settings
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
            // A value not in Values, or null, gives -1 and selects the middle button; for example,
            // an unknown "Foo" shows normalize-unless-preserve. Checking one button unchecks its
            // siblings in the same container.
            var index = System.Array.IndexOf(Values, _settings.WhitespaceSetting);
            _valueRadioButtons[index < 0 ? 1 : index].Checked = true;
            _attributesCheckBox.Checked = _settings.NormalizeAttributeValue;
        }

        public void UpdateSettings()
        {
            if (_settings == null)
            {
                return;
            }
            // If no button is checked, as before any settings were shown, the stored value stays
            // as it was.
            for (var i = 0; i < Values.Length; i++)
            {
                if (_valueRadioButtons[i].Checked)
                {
                    _settings.WhitespaceSetting = Values[i];
                }
            }
            _settings.NormalizeAttributeValue = _attributesCheckBox.Checked;
        }
    }
}
