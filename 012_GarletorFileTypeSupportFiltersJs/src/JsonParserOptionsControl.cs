/*
 * Moves values between a file type settings page and its widgets. UpdateControl fills the writer
 * and embedded content settings from the bundle when a bundle and configuration id are set, then
 * shows them alongside the parser settings. UpdateSettings reads the widgets back into the parser
 * settings and those two objects, then saves the two to the bundle. The host sets Settings,
 * SettingsBundle and FileTypeConfigurationId before calling either; without a bundle, edits to the
 * writer and embedded content settings stay only in this control.
 */
using System;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Json.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Json.WinUI.Parser
{
    /// <summary>
    /// Edits the JSON filter's options: the parser settings the page hands over, and the writer and
    /// embedded content settings of the same file type configuration, read from and written back to
    /// the page's settings bundle.
    /// </summary>
    public class JsonParserOptionsControl : UserControl, IFileTypeSettingsAware<ParserSettings>
    {
        /// <summary>
        /// Fresh instances, so the control can show default values when no bundle is given.
        /// </summary>
        private WriterSettings _writerSettings = new WriterSettings();
        private EmbeddedContentSettings _embeddedContentSettings = new EmbeddedContentSettings();

        private Label _structureInfoLabel;
        private ComboBox _structureInfoCombo;
        private Label _bomLabel;
        private ComboBox _bomCombo;
        private CheckBox _embeddedContentCheck;
        private Label _embeddedPathLabel;
        private TextBox _embeddedPathText;
        private Label _embeddedFileTypeLabel;
        private TextBox _embeddedFileTypeText;

        public JsonParserOptionsControl()
        {
            InitializeComponent();
        }

        public ParserSettings Settings { get; set; }

        public ISettingsBundle SettingsBundle { get; set; }

        public string FileTypeConfigurationId { get; set; }

        /// <summary>
        /// Shows the settings: the parser settings as handed over, the others as the bundle holds
        /// them.
        /// </summary>
        public void UpdateControl()
        {
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                _writerSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
                _embeddedContentSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            if (Settings != null)
            {
                // The combo boxes hold boxed enum values, so an enum value can select the matching
                // item directly.
                _structureInfoCombo.SelectedItem = Settings.DocumentStructureInformation;
            }

            _bomCombo.SelectedItem = _writerSettings.BomHandling;
            _embeddedContentCheck.Checked = _embeddedContentSettings.EnableEmbeddedContent;
            _embeddedPathText.Text = _embeddedContentSettings.EmbeddedContentPathPattern;
            _embeddedFileTypeText.Text = _embeddedContentSettings.EmbeddedContentFileTypeId;
            // Run explicitly because CheckedChanged fires only when the value actually changes.
            UpdateEnabledState();
        }

        /// <summary>
        /// Puts what the control shows into the parser settings and writes the others to the bundle.
        /// </summary>
        public void UpdateSettings()
        {
            // With nothing selected, the parser setting keeps its current value.
            if (Settings != null && _structureInfoCombo.SelectedItem != null)
            {
                // The cast holds because InitializeComponent fills this combo box only with
                // StructureInfoType values.
                Settings.DocumentStructureInformation = (StructureInfoType)_structureInfoCombo.SelectedItem;
            }

            if (_bomCombo.SelectedItem != null)
            {
                _writerSettings.BomHandling = (UtfBomHandling)_bomCombo.SelectedItem;
            }
            _embeddedContentSettings.EnableEmbeddedContent = _embeddedContentCheck.Checked;
            _embeddedContentSettings.EmbeddedContentPathPattern = _embeddedPathText.Text;
            _embeddedContentSettings.EmbeddedContentFileTypeId = _embeddedFileTypeText.Text;

            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                _writerSettings.SaveToSettingsBundle(SettingsBundle, FileTypeConfigurationId);
                _embeddedContentSettings.SaveToSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
        }

        private void UpdateEnabledState()
        {
            // The path and file type boxes are disabled while embedded content is off, but
            // UpdateSettings still saves their text.
            _embeddedPathText.Enabled = _embeddedContentCheck.Checked;
            _embeddedFileTypeText.Enabled = _embeddedContentCheck.Checked;
        }

        private void InitializeComponent()
        {
            _structureInfoLabel = new Label();
            _structureInfoCombo = new ComboBox();
            _bomLabel = new Label();
            _bomCombo = new ComboBox();
            _embeddedContentCheck = new CheckBox();
            _embeddedPathLabel = new Label();
            _embeddedPathText = new TextBox();
            _embeddedFileTypeLabel = new Label();
            _embeddedFileTypeText = new TextBox();
            SuspendLayout();

            _structureInfoLabel.AutoSize = true;
            _structureInfoLabel.Location = new System.Drawing.Point(12, 15);
            _structureInfoLabel.Text = "Document structure information:";

            _structureInfoCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            _structureInfoCombo.Location = new System.Drawing.Point(220, 12);
            _structureInfoCombo.Size = new System.Drawing.Size(200, 21);
            _structureInfoCombo.Items.AddRange(new object[] { StructureInfoType.None, StructureInfoType.PropertyName, StructureInfoType.JsonPath });

            _bomLabel.AutoSize = true;
            _bomLabel.Location = new System.Drawing.Point(12, 48);
            _bomLabel.Text = "Byte-order mark of target files:";

            _bomCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            _bomCombo.Location = new System.Drawing.Point(220, 45);
            _bomCombo.Size = new System.Drawing.Size(200, 21);
            _bomCombo.Items.AddRange(new object[] { UtfBomHandling.DontAddIfNotPresent, UtfBomHandling.AddIfNotPresent, UtfBomHandling.RemoveIfPresent });

            _embeddedContentCheck.AutoSize = true;
            _embeddedContentCheck.Location = new System.Drawing.Point(12, 84);
            _embeddedContentCheck.Text = "Process embedded content";
            _embeddedContentCheck.CheckedChanged += (sender, e) => UpdateEnabledState();

            _embeddedPathLabel.AutoSize = true;
            _embeddedPathLabel.Location = new System.Drawing.Point(30, 114);
            _embeddedPathLabel.Text = "JSON paths (regular expression):";

            _embeddedPathText.Location = new System.Drawing.Point(220, 111);
            _embeddedPathText.Size = new System.Drawing.Size(200, 20);

            _embeddedFileTypeLabel.AutoSize = true;
            _embeddedFileTypeLabel.Location = new System.Drawing.Point(30, 144);
            _embeddedFileTypeLabel.Text = "File type of the content:";

            _embeddedFileTypeText.Location = new System.Drawing.Point(220, 141);
            _embeddedFileTypeText.Size = new System.Drawing.Size(200, 20);

            Controls.AddRange(new Control[]
            {
                _structureInfoLabel, _structureInfoCombo, _bomLabel, _bomCombo, _embeddedContentCheck,
                _embeddedPathLabel, _embeddedPathText, _embeddedFileTypeLabel, _embeddedFileTypeText
            });
            Name = "JsonParserOptionsControl";
            Size = new System.Drawing.Size(440, 180);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
