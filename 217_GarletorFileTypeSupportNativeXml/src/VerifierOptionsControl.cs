/*
 * A WinForms panel of four check boxes, each mirroring one boolean of VerificationSettings.
 * Assigning Settings loads them and UpdateSettings stores them; with no settings assigned, both do
 * nothing.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Shows when and how files are validated; <see cref="UpdateSettings"/> writes the edits back.
    /// </summary>
    public class VerifierOptionsControl : UserControl, IFileTypeSettingsAware<VerificationSettings>
    {
        private readonly CheckBox _duringDetectionCheckBox = new CheckBox { Dock = DockStyle.Top, Text = "Validate during file detection" };
        private readonly CheckBox _duringTranslationCheckBox = new CheckBox { Dock = DockStyle.Top, Text = "Validate during translation" };
        private readonly CheckBox _warningsAsErrorsCheckBox = new CheckBox { Dock = DockStyle.Top, Text = "Treat all warnings as errors" };
        private readonly CheckBox _noSchemaWarningCheckBox = new CheckBox { Dock = DockStyle.Top, Text = "Warn if no DTD or schema is found" };
        private VerificationSettings _settings;

        public VerifierOptionsControl()
        {
            // Top-docked controls stack in reverse of the order they were added, so the detection
            // check box ends up first and the no-schema warning last.
            Controls.Add(_noSchemaWarningCheckBox);
            Controls.Add(_warningsAsErrorsCheckBox);
            Controls.Add(_duringTranslationCheckBox);
            Controls.Add(_duringDetectionCheckBox);
        }

        public VerificationSettings Settings
        {
            get { return _settings; }
            // Values load on assignment. A later change to the same object's values shows only
            // after UpdateUI, which VerifierOptionsPage calls after a reset or refresh.
            set { _settings = value; UpdateUI(); }
        }

        public void UpdateUI()
        {
            if (_settings == null) return;
            _duringDetectionCheckBox.Checked = _settings.ValidateDuringFileDetection;
            _duringTranslationCheckBox.Checked = _settings.ValidateDuringTranslation;
            _warningsAsErrorsCheckBox.Checked = _settings.TreatAllWarningsAsParseErrors;
            _noSchemaWarningCheckBox.Checked = _settings.ReportWarningIfNoDTDOrSchemaFound;
        }

        public void UpdateSettings()
        {
            if (_settings == null) return;
            // Unlike in the writer and whitespace controls, check box changes reach the settings
            // only here. VerifierOptionsPage calls this before its base save.
            _settings.ValidateDuringFileDetection = _duringDetectionCheckBox.Checked;
            _settings.ValidateDuringTranslation = _duringTranslationCheckBox.Checked;
            _settings.TreatAllWarningsAsParseErrors = _warningsAsErrorsCheckBox.Checked;
            _settings.ReportWarningIfNoDTDOrSchemaFound = _noSchemaWarningCheckBox.Checked;
        }
    }
}
