/*
 * Binds two groups of radio buttons to a CommonSettings object. Assigning Settings pushes its
 * values into the buttons. Each radio carries its enum value as Tag, and its CheckedChanged writes
 * that value back to the property of its group. The _updating flag keeps that push from echoing
 * back into the settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.RegEx.WinUI
{
    /// <summary>
    /// Edits the common settings of the regular expression file type: what becomes of line breaks in paragraphs, and
    /// the byte-order mark of UTF-8 target files. A choice is written to the settings as soon as it is made.
    /// </summary>
    public class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        private CommonSettings _settings;
        /// <summary>
        /// True while UpdateControl sets the buttons, so OnChoiceChanged ignores the events this
        /// raises.
        /// </summary>
        private bool _updating;
        private GroupBox _lineBreakGroup;
        private RadioButton _lineBreakRemoveRadio;
        private RadioButton _lineBreakReplaceRadio;
        private RadioButton _lineBreakKeepRadio;
        private GroupBox _utf8BomGroup;
        private RadioButton _utf8BomPreserveRadio;
        private RadioButton _utf8BomAddRadio;
        private RadioButton _utf8BomRemoveRadio;

        public CommonSettingsControl()
        {
            InitializeComponent();
        }

        public CommonSettings Settings
        {
            get => _settings;
            set
            {
                _settings = value;
                UpdateControl();
            }
        }

        /// <summary>
        /// Shows the settings again.
        /// </summary>
        public void UpdateControl()
        {
            if (_settings == null)
            {
                return;
            }
            _updating = true;
            try
            {
                _lineBreakRemoveRadio.Checked = _settings.LineBreakHandling == LineBreakHandlingType.Remove;
                _lineBreakReplaceRadio.Checked = _settings.LineBreakHandling == LineBreakHandlingType.Replace;
                _lineBreakKeepRadio.Checked = _settings.LineBreakHandling == LineBreakHandlingType.Keep;
                _utf8BomPreserveRadio.Checked = _settings.WriteUtf8Bom == WriteUtf8BomType.Preserve;
                _utf8BomAddRadio.Checked = _settings.WriteUtf8Bom == WriteUtf8BomType.AddIfMissing;
                _utf8BomRemoveRadio.Checked = _settings.WriteUtf8Bom == WriteUtf8BomType.RemoveIfPresent;
            }
            finally
            {
                // Reset in finally, so an exception while setting the buttons does not leave later
                // choices ignored.
                _updating = false;
            }
        }

        private void OnChoiceChanged(object sender, EventArgs e)
        {
            // Checking one radio unchecks the previous one in its panel, which raises
            // CheckedChanged twice. Only the newly checked button is acted on.
            if (_updating || _settings == null || !((RadioButton)sender).Checked)
            {
                return;
            }
            if (sender == _lineBreakRemoveRadio || sender == _lineBreakReplaceRadio || sender == _lineBreakKeepRadio)
            {
                // The Tag is cast back to the enum; for example, checking _lineBreakKeepRadio sets
                // LineBreakHandling to Keep.
                _settings.LineBreakHandling = (LineBreakHandlingType)((RadioButton)sender).Tag;
            }
            else
            {
                // Any other radio belongs to the UTF-8 BOM group.
                _settings.WriteUtf8Bom = (WriteUtf8BomType)((RadioButton)sender).Tag;
            }
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CommonSettingsControl));
            _lineBreakGroup = CreateGroup(resources, "_lineBreakGroup",
                _lineBreakRemoveRadio = CreateRadio(resources, "_lineBreakRemoveRadio", LineBreakHandlingType.Remove),
                _lineBreakReplaceRadio = CreateRadio(resources, "_lineBreakReplaceRadio", LineBreakHandlingType.Replace),
                _lineBreakKeepRadio = CreateRadio(resources, "_lineBreakKeepRadio", LineBreakHandlingType.Keep));
            _utf8BomGroup = CreateGroup(resources, "_utf8BomGroup",
                _utf8BomPreserveRadio = CreateRadio(resources, "_utf8BomPreserveRadio", WriteUtf8BomType.Preserve),
                _utf8BomAddRadio = CreateRadio(resources, "_utf8BomAddRadio", WriteUtf8BomType.AddIfMissing),
                _utf8BomRemoveRadio = CreateRadio(resources, "_utf8BomRemoveRadio", WriteUtf8BomType.RemoveIfPresent));
            Controls.Add(_utf8BomGroup);
            Controls.Add(_lineBreakGroup);
            Name = "CommonSettingsControl";
            Size = new System.Drawing.Size(400, 260);
        }

        /// <summary>
        /// Each group gets its own panel, so its radios exclude one another only within that group.
        /// </summary>
        private static GroupBox CreateGroup(ComponentResourceManager resources, string name, params RadioButton[] radios)
        {
            var group = new GroupBox { Name = name, Dock = DockStyle.Top, Height = 120 };
            resources.ApplyResources(group, name);
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            panel.Controls.AddRange(radios);
            group.Controls.Add(panel);
            return group;
        }

        /// <summary>
        /// Instance method because it hooks this control's OnChoiceChanged to the radio.
        /// </summary>
        private RadioButton CreateRadio(ComponentResourceManager resources, string name, object value)
        {
            var radio = new RadioButton { Name = name, Tag = value, AutoSize = true };
            resources.ApplyResources(radio, name);
            radio.CheckedChanged += OnChoiceChanged;
            return radio;
        }
    }
}
