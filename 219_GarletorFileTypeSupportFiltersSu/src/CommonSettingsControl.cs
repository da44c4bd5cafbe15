/*
 * Edits a CommonSettings object in place. Assigning Settings copies its values into the check box
 * and the line-length input, and each user change writes straight back into that same object, so
 * the control needs no save step of its own. The wrapping-length panel is enabled only while
 * line-break processing is switched on.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Subtitles.Settings;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Subtitles.WinUI
{
    public partial class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        private CommonSettings _settings;

        public CommonSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                UpdateUi();
            }
        }

        public CommonSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Settings must be assigned first, because this dereferences it. LineWrappingLength must
        /// lie within the input's 1 to 1000 range, or NumericUpDown rejects the assignment.
        /// </summary>
        public void UpdateUi()
        {
            processLineBreaksCheckBox.Checked = _settings.ProcessLineBreaks;
            lineWrappingControlsPanel.Enabled = _settings.ProcessLineBreaks;
            lineLengthInput.Value = _settings.LineWrappingLength;
        }

        private void processLineBreaksCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessLineBreaks = processLineBreaksCheckBox.Checked;
            lineWrappingControlsPanel.Enabled = processLineBreaksCheckBox.Checked;
        }

        private void lineLengthInput_ValueChanged(object sender, EventArgs e)
        {
            _settings.LineWrappingLength = decimal.ToInt32(lineLengthInput.Value);
        }
    }
}
