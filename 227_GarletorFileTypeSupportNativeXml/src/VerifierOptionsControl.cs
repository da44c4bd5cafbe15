/*
 * Lets the user edit the XML validation settings of a filter definition and writes them back. The
 * constructor sets default control states. It then loads a VerificationSettings object through a
 * VerificationSettingsSerializer built on the filter definition administrator and copies it into
 * the controls. Save copies the controls into a fresh VerificationSettings and stores it through a
 * new serializer on the same administrator. Between load and save the controls themselves hold the
 * edited state, and two CheckedChanged handlers keep dependent controls enabled or disabled.
 * ValidateInput is meant to run before Save and asks for confirmation when a manual schema is
 * requested without any schema files.
 */
namespace Garletor.FileTypeSupport.Native.Xml
{
    #region Using Directives

    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using EncodingTools;
    using Garletor.Desktop.Common;
    using Garletor.FileTypeSupport.Framework.Core.Utilities;
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.IntegrationApi;
    using Garletor.FileTypeSupport.Framework.AdministrationApi;
    using Garletor.FileTypeSupport.Framework.AdministrationUI;
    using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

    #endregion    

    public class VerifierOptionsControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Kept from construction so Save can build a serializer against the same filter definition
        /// the settings were loaded from.
        /// </summary>
        private Garletor.FileTypeSupport.Framework.AdministrationApi.IFilterDefinitionAdministrator _FilterDefinitionAdministrator = null;

        /// <summary>
        /// The constructor replaces this with the serializer's result, and every Save replaces it
        /// with a new object; edits live in the controls, not here.
        /// </summary>
        private VerificationSettings _VerificationSettings = new VerificationSettings();

        #region UI components
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox _checkBox_TreatAllWarningsAsParseErrors;
        private System.Windows.Forms.CheckBox _checkBox_ValidateDuringFileDetection;
        private System.Windows.Forms.CheckBox _checkBox_ValidateDuringTranslation;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button _button_RemoveSchemaLocation;
        private System.Windows.Forms.Button _button_AddSchemaLocation;
        private System.Windows.Forms.ListBox _listBox_SchemaFiles;
        private System.Windows.Forms.RadioButton _radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD;
        private System.Windows.Forms.RadioButton _radioButton_ApplyOverridesForAllDocuments;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.CheckBox _checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound;
        private System.Windows.Forms.CheckBox _checkBox_ManuallySpecifySchema;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        #endregion

        public VerifierOptionsControl(IFilterDefinitionAdministrator filterDefinitionAdministrator)
        {
            InitializeComponent();

            _checkBox_TreatAllWarningsAsParseErrors.Checked = false;
            _checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.Checked = false;
            _radioButton_ApplyOverridesForAllDocuments.Checked = true;
            // The manual schema checkbox starts unchecked, so setting it to false below raises no
            // CheckedChanged. Its dependent controls are therefore disabled here directly rather
            // than by its handler.
            _radioButton_ApplyOverridesForAllDocuments.Enabled = false;
            _radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.Enabled = false;
            _button_AddSchemaLocation.Enabled = false;
            _button_RemoveSchemaLocation.Enabled = false;
            _listBox_SchemaFiles.Enabled = false;
            _checkBox_ManuallySpecifySchema.Checked = false;
            // Checking this raises its handler, which enables the two warning checkboxes; if the
            // loaded settings turn it off again, the handler disables them.
            _checkBox_ValidateDuringFileDetection.Checked = true;
            _checkBox_ValidateDuringTranslation.Checked = true;

            _FilterDefinitionAdministrator = filterDefinitionAdministrator;
            VerificationSettingsSerializer serializer = new VerificationSettingsSerializer(_FilterDefinitionAdministrator);
            // Loading comes after the defaults above so UpdateControlsFromSettings overrides them.
            // The CheckedChanged handlers it triggers then settle which controls are enabled.
            _VerificationSettings = serializer.Load();
            UpdateControlsFromSettings();
        }

        public bool ValidateInput()
        {
            // A manual schema with an empty list is accepted only if the user answers Yes; No
            // returns false, reporting the input as not valid.
            if (_checkBox_ManuallySpecifySchema.Checked &&
                _listBox_SchemaFiles.Items.Count == 0)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(XmlFilterResources.NoSchemasSpecified,
                    XmlFilterResources.NoSchemasSpecifiedTitle,
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                if (result == DialogResult.Yes)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        public void Save()
        {
            UpdateSettingsFromControls();
            VerificationSettingsSerializer serializer = new VerificationSettingsSerializer(_FilterDefinitionAdministrator);
            serializer.Save(_VerificationSettings);
        }

        private void UpdateControlsFromSettings()
        {
            // With no settings loaded, the constructor defaults stay in place.
            if (_VerificationSettings == null)
            {
                return;
            }

            // The list is cleared before refilling so repeated calls don't duplicate entries. It
            // is filled before the manual schema checkbox changes, so that checkbox's handler sees
            // the final list with nothing selected and leaves Remove disabled.
            _listBox_SchemaFiles.Items.Clear();
            foreach (string schemaFile in _VerificationSettings.SchemaLocation)
            {
                _listBox_SchemaFiles.Items.Add(schemaFile);
            }

            _checkBox_ValidateDuringFileDetection.Checked = _VerificationSettings.ValidateDuringFileDetection;
            _checkBox_TreatAllWarningsAsParseErrors.Checked = _VerificationSettings.TreatAllWarningsAsParseErrors;
            _checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.Checked = _VerificationSettings.ReportWarningIfNoDTDOrSchemaFound;
            _checkBox_ManuallySpecifySchema.Checked = _VerificationSettings.ManuallySpecifySchema;
            _checkBox_ValidateDuringTranslation.Checked = _VerificationSettings.ValidateDuringTranslation;
            // Both radio buttons have tableLayoutPanel1 as parent, so checking one clears the
            // other; false selects the option for documents without their own DTD or schema.
            if (_VerificationSettings.ApplySchemaOverride)
            {
                _radioButton_ApplyOverridesForAllDocuments.Checked = true;
            }
            else
            {
                _radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.Checked = true;
            }

        }
        private void UpdateSettingsFromControls()
        {
            // Starts from a new VerificationSettings, so any property not assigned below takes
            // that new object's initial value rather than the loaded one.
            _VerificationSettings = new VerificationSettings();

            _VerificationSettings.SchemaLocation.Clear();
            foreach (string schemaFile in _listBox_SchemaFiles.Items)
            {
                _VerificationSettings.SchemaLocation.Add(schemaFile);
            }

            _VerificationSettings.ValidateDuringFileDetection = _checkBox_ValidateDuringFileDetection.Checked;
            _VerificationSettings.TreatAllWarningsAsParseErrors = _checkBox_TreatAllWarningsAsParseErrors.Checked;
            _VerificationSettings.ReportWarningIfNoDTDOrSchemaFound = _checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.Checked;
            _VerificationSettings.ManuallySpecifySchema = _checkBox_ManuallySpecifySchema.Checked;
            _VerificationSettings.ValidateDuringTranslation = _checkBox_ValidateDuringTranslation.Checked;
            // Only one radio button is read; the other button's state follows from it because the
            // pair is exclusive.
            _VerificationSettings.ApplySchemaOverride = _radioButton_ApplyOverridesForAllDocuments.Checked;
        }

        private void _button_AddSchemaLocation_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Title = XmlFilterResources.AddSchemaFileTitle;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (string filename in openFileDialog1.FileNames)
                {
                    // Paths already in the list are skipped. Strings compare by exact value, so a
                    // path that differs only in letter case counts as new.
                    if (!_listBox_SchemaFiles.Items.Contains(filename))
                    {
                        _listBox_SchemaFiles.Items.Add(filename);
                    }
                }
            }
        }

        private void _button_RemoveSchemaLocation_Click(object sender, System.EventArgs e)
        {
            // Removes the first selected item until none remain. Removing an item drops it from
            // SelectedItems, so index 0 moves to the next one; e.g. with A and C selected, A goes
            // first, then C.
            while(_listBox_SchemaFiles.SelectedItems.Count > 0)
            {
                _listBox_SchemaFiles.Items.Remove(_listBox_SchemaFiles.SelectedItems[0]);
            }
            // An empty list has nothing to select, so Remove is disabled.
            if (_listBox_SchemaFiles.Items.Count == 0)
            {
                _button_RemoveSchemaLocation.Enabled = false;
            }
        }

        private void _checkBox_ValidateDuringFileDetection_CheckedChanged(object sender, System.EventArgs e)
        {
            // The two warning options are enabled exactly while this box is checked. While
            // disabled, their checked state is kept and still saved by UpdateSettingsFromControls.
            if (_checkBox_ValidateDuringFileDetection.Checked == true)
            {
                _checkBox_TreatAllWarningsAsParseErrors.Enabled = true;
                _checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.Enabled = true;
            }
            else
            {
                _checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.Enabled = false;
                _checkBox_TreatAllWarningsAsParseErrors.Enabled = false;
            }
        }

        private void _checkBox_ManuallySpecifySchema_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checking enables the whole schema override group. Remove is enabled only if an item
            // is already selected, matching the rule in the SelectedIndexChanged handler.
            if (_checkBox_ManuallySpecifySchema.Checked == true)
            {
                _listBox_SchemaFiles.Enabled = true;
                _radioButton_ApplyOverridesForAllDocuments.Enabled = true;
                _radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.Enabled = true;
                _button_AddSchemaLocation.Enabled = true;
                if (_listBox_SchemaFiles.SelectedItems.Count > 0)
                {
                    _button_RemoveSchemaLocation.Enabled = true;
                }
                else
                {
                    _button_RemoveSchemaLocation.Enabled = false;
                }
            }
            else
            {
                // Unchecking disables the group but keeps the list contents and radio choice,
                // which UpdateSettingsFromControls still saves.
                _listBox_SchemaFiles.Enabled = false;
                _radioButton_ApplyOverridesForAllDocuments.Enabled = false;
                _radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.Enabled = false;
                _button_AddSchemaLocation.Enabled = false;
                _button_RemoveSchemaLocation.Enabled = false;
            }
        }

        private void _listBox_SchemaFiles_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Remove stays usable exactly while at least one schema file is selected.
            if (_listBox_SchemaFiles.SelectedItems.Count > 0)
            {
                _button_RemoveSchemaLocation.Enabled = true;
            }
            else
            {
                _button_RemoveSchemaLocation.Enabled = false;
            }
        }

        #region UI Code

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // disposal runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the schema list spans three rows of column 0 in tableLayoutPanel1,
        /// Add and Remove sit in rows 2 and 3 of the auto-sized column 1, and the last row takes
        /// the remaining height. The file dialog shows only .xsd files. The CheckedChanged,
        /// SelectedIndexChanged and Click handlers are wired here, before the constructor sets any
        /// values, so those assignments raise them.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._checkBox_ManuallySpecifySchema = new System.Windows.Forms.CheckBox();
            this._button_RemoveSchemaLocation = new System.Windows.Forms.Button();
            this._button_AddSchemaLocation = new System.Windows.Forms.Button();
            this._listBox_SchemaFiles = new System.Windows.Forms.ListBox();
            this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD = new System.Windows.Forms.RadioButton();
            this._radioButton_ApplyOverridesForAllDocuments = new System.Windows.Forms.RadioButton();
            this._checkBox_ValidateDuringTranslation = new System.Windows.Forms.CheckBox();
            this._checkBox_TreatAllWarningsAsParseErrors = new System.Windows.Forms.CheckBox();
            this._checkBox_ValidateDuringFileDetection = new System.Windows.Forms.CheckBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this._checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this._checkBox_ValidateDuringTranslation);
            this.groupBox1.Controls.Add(this._checkBox_TreatAllWarningsAsParseErrors);
            this.groupBox1.Controls.Add(this._checkBox_ValidateDuringFileDetection);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(462, 583);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "XML validation";
            // 
            // _checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound
            // 
            this._checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.AutoSize = true;
            this._checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.Location = new System.Drawing.Point(29, 68);
            this._checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.Name = "_checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound";
            this._checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.Size = new System.Drawing.Size(255, 17);
            this._checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.TabIndex = 4;
            this._checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.Text = "Report warning if no DTD/schema can be found";
            this._checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.Controls.Add(this._checkBox_ManuallySpecifySchema);
            this.groupBox2.Location = new System.Drawing.Point(7, 128);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(449, 449);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // _checkBox_ManuallySpecifySchema
            // 
            this._checkBox_ManuallySpecifySchema.AutoSize = true;
            this._checkBox_ManuallySpecifySchema.Location = new System.Drawing.Point(7, 0);
            this._checkBox_ManuallySpecifySchema.Name = "_checkBox_ManuallySpecifySchema";
            this._checkBox_ManuallySpecifySchema.Size = new System.Drawing.Size(144, 17);
            this._checkBox_ManuallySpecifySchema.TabIndex = 5;
            this._checkBox_ManuallySpecifySchema.Text = "Manually specify schema";
            this._checkBox_ManuallySpecifySchema.UseVisualStyleBackColor = true;
            this._checkBox_ManuallySpecifySchema.CheckedChanged += new System.EventHandler(this._checkBox_ManuallySpecifySchema_CheckedChanged);
            // 
            // _button_RemoveSchemaLocation
            // 
            this._button_RemoveSchemaLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._button_RemoveSchemaLocation.AutoSize = true;
            this._button_RemoveSchemaLocation.Location = new System.Drawing.Point(365, 78);
            this._button_RemoveSchemaLocation.Name = "_button_RemoveSchemaLocation";
            this._button_RemoveSchemaLocation.Size = new System.Drawing.Size(75, 23);
            this._button_RemoveSchemaLocation.TabIndex = 4;
            this._button_RemoveSchemaLocation.Text = "Remove";
            this._button_RemoveSchemaLocation.UseVisualStyleBackColor = true;
            this._button_RemoveSchemaLocation.Click += new System.EventHandler(this._button_RemoveSchemaLocation_Click);
            // 
            // _button_AddSchemaLocation
            // 
            this._button_AddSchemaLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._button_AddSchemaLocation.AutoSize = true;
            this._button_AddSchemaLocation.Location = new System.Drawing.Point(365, 49);
            this._button_AddSchemaLocation.Name = "_button_AddSchemaLocation";
            this._button_AddSchemaLocation.Size = new System.Drawing.Size(75, 23);
            this._button_AddSchemaLocation.TabIndex = 3;
            this._button_AddSchemaLocation.Text = "Add...";
            this._button_AddSchemaLocation.UseVisualStyleBackColor = true;
            this._button_AddSchemaLocation.Click += new System.EventHandler(this._button_AddSchemaLocation_Click);
            // 
            // _listBox_SchemaFiles
            // 
            this._listBox_SchemaFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._listBox_SchemaFiles.FormattingEnabled = true;
            this._listBox_SchemaFiles.HorizontalScrollbar = true;
            this._listBox_SchemaFiles.Location = new System.Drawing.Point(3, 49);
            this._listBox_SchemaFiles.Name = "_listBox_SchemaFiles";
            this.tableLayoutPanel1.SetRowSpan(this._listBox_SchemaFiles, 3);
            this._listBox_SchemaFiles.Size = new System.Drawing.Size(356, 368);
            this._listBox_SchemaFiles.TabIndex = 2;
            this._listBox_SchemaFiles.SelectedIndexChanged += new System.EventHandler(this._listBox_SchemaFiles_SelectedIndexChanged);
            // 
            // _radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD
            // 
            this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.AutoSize = true;
            this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.Location = new System.Drawing.Point(3, 26);
            this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.Name = "_radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD";
            this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.Size = new System.Drawing.Size(322, 17);
            this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.TabIndex = 1;
            this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.TabStop = true;
            this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.Text = "Use only for XML documents which don\'t specify DTD/schema";
            this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.UseVisualStyleBackColor = true;
            // 
            // _radioButton_ApplyOverridesForAllDocuments
            // 
            this._radioButton_ApplyOverridesForAllDocuments.AutoSize = true;
            this._radioButton_ApplyOverridesForAllDocuments.Location = new System.Drawing.Point(3, 3);
            this._radioButton_ApplyOverridesForAllDocuments.Name = "_radioButton_ApplyOverridesForAllDocuments";
            this._radioButton_ApplyOverridesForAllDocuments.Size = new System.Drawing.Size(152, 17);
            this._radioButton_ApplyOverridesForAllDocuments.TabIndex = 0;
            this._radioButton_ApplyOverridesForAllDocuments.TabStop = true;
            this._radioButton_ApplyOverridesForAllDocuments.Text = "Use for all XML documents";
            this._radioButton_ApplyOverridesForAllDocuments.UseVisualStyleBackColor = true;
            // 
            // _checkBox_ValidateDuringTranslation
            // 
            this._checkBox_ValidateDuringTranslation.AutoSize = true;
            this._checkBox_ValidateDuringTranslation.Location = new System.Drawing.Point(7, 91);
            this._checkBox_ValidateDuringTranslation.Name = "_checkBox_ValidateDuringTranslation";
            this._checkBox_ValidateDuringTranslation.Size = new System.Drawing.Size(232, 17);
            this._checkBox_ValidateDuringTranslation.TabIndex = 2;
            this._checkBox_ValidateDuringTranslation.Text = "Perform validation when verifying translation";
            this._checkBox_ValidateDuringTranslation.UseVisualStyleBackColor = true;
            // 
            // _checkBox_TreatAllWarningsAsParseErrors
            // 
            this._checkBox_TreatAllWarningsAsParseErrors.AutoSize = true;
            this._checkBox_TreatAllWarningsAsParseErrors.Location = new System.Drawing.Point(29, 44);
            this._checkBox_TreatAllWarningsAsParseErrors.Name = "_checkBox_TreatAllWarningsAsParseErrors";
            this._checkBox_TreatAllWarningsAsParseErrors.Size = new System.Drawing.Size(253, 17);
            this._checkBox_TreatAllWarningsAsParseErrors.TabIndex = 1;
            this._checkBox_TreatAllWarningsAsParseErrors.Text = "Treat all validation warnings as file parsing errors";
            this._checkBox_TreatAllWarningsAsParseErrors.UseVisualStyleBackColor = true;
            // 
            // _checkBox_ValidateDuringFileDetection
            // 
            this._checkBox_ValidateDuringFileDetection.AutoSize = true;
            this._checkBox_ValidateDuringFileDetection.Location = new System.Drawing.Point(7, 20);
            this._checkBox_ValidateDuringFileDetection.Name = "_checkBox_ValidateDuringFileDetection";
            this._checkBox_ValidateDuringFileDetection.Size = new System.Drawing.Size(205, 17);
            this._checkBox_ValidateDuringFileDetection.TabIndex = 0;
            this._checkBox_ValidateDuringFileDetection.Text = "Perform validation during file detection";
            this._checkBox_ValidateDuringFileDetection.UseVisualStyleBackColor = true;
            this._checkBox_ValidateDuringFileDetection.CheckedChanged += new System.EventHandler(this._checkBox_ValidateDuringFileDetection_CheckedChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "XML schemas (*.xsd)|*.xsd";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this._radioButton_ApplyOverridesForAllDocuments, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._button_RemoveSchemaLocation, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this._listBox_SchemaFiles, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._button_AddSchemaLocation, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(443, 430);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // VerifierOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "VerifierOptionsControl";
            this.Size = new System.Drawing.Size(468, 586);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
