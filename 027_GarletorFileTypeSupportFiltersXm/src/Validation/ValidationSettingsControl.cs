/*
 * Shows a ValidationSettings object in three check boxes and a list of schema files, and copies
 * the edits back only when UpdateSettings runs. UpdateUI rebuilds the list from the settings'
 * DependencyFiles, so calling it drops any adds or removes that have not been written back yet.
 * Add and Remove change only the list box items. UpdateSettings then replaces DependencyFiles with
 * those items, in list order, and marks the master by position.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.Validation
{
    /// <summary>
    /// The validation choices of an XML file type and its schema files; a schema added is kept in the settings
    /// (base64, as FileSerializer reads it), the first one as the master schema. <see cref="UpdateSettings"/> writes the choices back.
    /// </summary>
    public class ValidationSettingsControl : UserControl, IFileTypeSettingsAware<ValidationSettings>
    {
        private readonly CheckBox _validateCheckBox = new CheckBox { Name = "validateCheckBox", Dock = DockStyle.Top, AutoSize = true, Text = "Validate files when they are detected" };
        private readonly CheckBox _warningsAsErrorsCheckBox = new CheckBox { Name = "warningsAsErrorsCheckBox", Dock = DockStyle.Top, AutoSize = true, Text = "Treat all warnings as errors" };
        private readonly CheckBox _schemaOverrideCheckBox = new CheckBox { Name = "schemaOverrideCheckBox", Dock = DockStyle.Top, AutoSize = true, Text = "Validate against these schemas instead of the document's own" };
        /// <summary>
        /// Its items are the DependencyFile objects themselves, shown by Filename. This lets
        /// UpdateSettings cast them straight back.
        /// </summary>
        private readonly ListBox _schemasListBox = new ListBox { Name = "schemasListBox", Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Button _addButton = new Button { Name = "addButton", Text = "Add..." };
        private readonly Button _removeButton = new Button { Name = "removeButton", Text = "Remove" };
        private ValidationSettings _settings;

        public ValidationSettingsControl()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.Controls.AddRange(new Control[] { _addButton, _removeButton });
            _schemasListBox.DisplayMember = nameof(DependencyFile.Filename);
            _addButton.Click += (sender, e) => AddSchema();
            _removeButton.Click += (sender, e) =>
            {
                // SelectedIndex is -1 when nothing is selected, and this check keeps RemoveAt from
                // throwing.
                if (_schemasListBox.SelectedIndex >= 0)
                {
                    _schemasListBox.Items.RemoveAt(_schemasListBox.SelectedIndex);
                }
            };
            // WinForms docks from the last-added control to the first. So the check boxes, added
            // last, stack at the top in reverse order of adding, the buttons sit at the bottom,
            // and the list box, added first, fills what is left.
            Controls.Add(_schemasListBox);
            Controls.Add(buttons);
            Controls.Add(_schemaOverrideCheckBox);
            Controls.Add(_warningsAsErrorsCheckBox);
            Controls.Add(_validateCheckBox);
        }

        public ValidationSettings Settings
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
            // The list is cleared before the null check, so with no settings it is empty while the
            // check boxes keep their last state.
            _schemasListBox.Items.Clear();
            if (_settings == null)
            {
                return;
            }
            _validateCheckBox.Checked = _settings.ValidateDuringFileDetection;
            _warningsAsErrorsCheckBox.Checked = _settings.TreatAllWarningsAsParseErrors;
            _schemaOverrideCheckBox.Checked = _settings.ApplySchemaOverride;
            foreach (var file in _settings.DependencyFiles)
            {
                _schemasListBox.Items.Add(file);
            }
        }

        public void UpdateSettings()
        {
            if (_settings == null)
            {
                return;
            }
            _settings.ValidateDuringFileDetection = _validateCheckBox.Checked;
            _settings.TreatAllWarningsAsParseErrors = _warningsAsErrorsCheckBox.Checked;
            _settings.ApplySchemaOverride = _schemaOverrideCheckBox.Checked;
            // Builds a new list in list box order. For example, items a.xsd and b.dtd give a.xsd
            // IsMasterFile true and b.dtd false, and removing a.xsd before saving makes b.dtd the
            // master. An empty list leaves no master.
            _settings.DependencyFiles = _schemasListBox.Items.Cast<DependencyFile>().ToList();
            for (var i = 0; i < _settings.DependencyFiles.Count; i++)
            {
                _settings.DependencyFiles[i].IsMasterFile = i == 0;
            }
        }

        private void AddSchema()
        {
            using (var dialog = new OpenFileDialog { Filter = "Schemas (*.xsd;*.dtd)|*.xsd;*.dtd|All Files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK && File.Exists(dialog.FileName))
                {
                    // The whole file is read and stored as base64. A cancelled dialog or a missing
                    // file adds nothing, and the same file can be added more than once. Its master
                    // flag is set only later, by UpdateSettings.
                    _schemasListBox.Items.Add(new DependencyFile { Filename = Path.GetFileName(dialog.FileName), File = System.Convert.ToBase64String(File.ReadAllBytes(dialog.FileName)) });
                }
            }
        }
    }
}
