using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard
{
	/// <summary>
	/// The import settings every import has: what becomes of units and fields the memory holds already, of fields it
	/// does not define, whether units are imported as plain text, whether sub-languages must match, and the file the
	/// units that can't be imported are written to. A memory on a server writes no such file: the setting is off for
	/// it (<see cref="EnableVersionFeatures"/>).
	/// </summary>
	public class GeneralOptionsWizardPageControl : UserControl, IWizardControl
	{
		private readonly ComboBox _existingUnitsComboBox;
		private readonly ComboBox _existingFieldsComboBox;
		private readonly ComboBox _newFieldsComboBox;
		private readonly CheckBox _plainTextCheckBox;
		private readonly CheckBox _checkSublanguagesCheckBox;
		private readonly CheckBox _exportInvalidCheckBox;
		private readonly TextBox _exportPathTextBox;
		private readonly Button _browseButton;
		private ImportSettings _importSettings;
		private FieldValues _projectSettings;

		public GeneralOptionsWizardPageControl()
		{
			var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, AutoSize = true };
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_existingUnitsComboBox = AddComboBox(layout, StringResources.TranslationMemoryImportWizard_GeneralOptionsPage_ExistingUnits,
				ImportSettings.TUUpdateMode.AddNew, ImportSettings.TUUpdateMode.Overwrite, ImportSettings.TUUpdateMode.LeaveUnchanged, ImportSettings.TUUpdateMode.KeepMostRecent);
			_existingFieldsComboBox = AddComboBox(layout, StringResources.TranslationMemoryImportWizard_GeneralOptionsPage_ExistingFields,
				ImportSettings.FieldUpdateMode.Merge, ImportSettings.FieldUpdateMode.Overwrite);
			_newFieldsComboBox = AddComboBox(layout, StringResources.TranslationMemoryImportWizard_GeneralOptionsPage_UnknownFields,
				ImportSettings.NewFieldsOption.AddToSetup, ImportSettings.NewFieldsOption.Ignore, ImportSettings.NewFieldsOption.SkipTranslationUnit);
			_plainTextCheckBox = AddCheckBox(layout, StringResources.TranslationMemoryImportWizard_GeneralOptionsPage_PlainText);
			_checkSublanguagesCheckBox = AddCheckBox(layout, StringResources.TranslationMemoryImportWizard_GeneralOptionsPage_CheckSublanguages);
			_exportInvalidCheckBox = AddCheckBox(layout, StringResources.TranslationMemoryImportWizard_GeneralOptionsPage_ExportInvalid);
			_exportPathTextBox = new TextBox { Dock = DockStyle.Fill };
			_browseButton = new Button { Text = StringResources.TranslationMemoryImportWizard_GeneralOptionsPage_Browse, AutoSize = true };
			_browseButton.Click += BrowseButton_Click;
			_exportInvalidCheckBox.CheckedChanged += (sender, e) => UpdateExportPathState();
			layout.Controls.Add(_exportPathTextBox, 1, layout.RowCount);
			layout.Controls.Add(_browseButton, 2, layout.RowCount);
			layout.RowCount++;
			Controls.Add(layout);
			ImportSettings = new ImportSettings();
		}

		/// <summary>Whether the import goes into a memory on a server.</summary>
		public bool ImportIsInServer { get; set; }

		public ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirection { get; set; }

		/// <summary>Whether the setting for the file of units that can't be imported shows.</summary>
		public bool ShowExportSetting
		{
			get { return _exportInvalidCheckBox.Visible; }
			set
			{
				_exportInvalidCheckBox.Visible = value;
				_exportPathTextBox.Visible = value;
				_browseButton.Visible = value;
			}
		}

		/// <summary>
		/// The settings shown; setting them shows their values.
		/// </summary>
		public ImportSettings ImportSettings
		{
			get { return _importSettings; }
			set
			{
				_importSettings = value;
				_existingUnitsComboBox.SelectedItem = value.ExistingTUsUpdateMode;
				_existingFieldsComboBox.SelectedItem = value.ExistingFieldsUpdateMode;
				_newFieldsComboBox.SelectedItem = value.NewFields;
				_plainTextCheckBox.Checked = value.PlainText;
				_checkSublanguagesCheckBox.Checked = value.CheckMatchingSublanguages;
				_exportInvalidCheckBox.Checked = !string.IsNullOrEmpty(value.InvalidTranslationUnitsExportPath);
				_exportPathTextBox.Text = value.InvalidTranslationUnitsExportPath ?? string.Empty;
				_projectSettings = value.ProjectSettings;
				UpdateExportPathState();
			}
		}

		/// <summary>
		/// A memory on a server keeps the units it can't import itself: the file for them is offered only for other
		/// memories.
		/// </summary>
		public void EnableVersionFeatures()
		{
			_exportInvalidCheckBox.Enabled = !ImportIsInServer;
			if (ImportIsInServer)
			{
				_exportInvalidCheckBox.Checked = false;
			}
			UpdateExportPathState();
		}

		/// <summary>The file for units that can't be imported is needed when asked for.</summary>
		public bool ValidateInput()
		{
			if (_exportInvalidCheckBox.Checked && string.IsNullOrWhiteSpace(_exportPathTextBox.Text))
			{
				GlobalServices.MessageService.ShowError(StringResources.TranslationMemoryImportWizard_GeneralOptionsPage_ExportPathRequired);
				return false;
			}
			return true;
		}

		/// <summary>Writes what the control shows into the settings.</summary>
		public void UpdateImportSettings()
		{
			_importSettings.ExistingTUsUpdateMode = (ImportSettings.TUUpdateMode)_existingUnitsComboBox.SelectedItem;
			_importSettings.ExistingFieldsUpdateMode = (ImportSettings.FieldUpdateMode)_existingFieldsComboBox.SelectedItem;
			_importSettings.NewFields = (ImportSettings.NewFieldsOption)_newFieldsComboBox.SelectedItem;
			_importSettings.PlainText = _plainTextCheckBox.Checked;
			_importSettings.CheckMatchingSublanguages = _checkSublanguagesCheckBox.Checked;
			_importSettings.InvalidTranslationUnitsExportPath = _exportInvalidCheckBox.Checked ? _exportPathTextBox.Text.Trim() : null;
			UpdateProjectSettings();
		}

		/// <summary>
		/// Writes the field values the imported units are given into the settings.
		/// </summary>
		public void UpdateProjectSettings()
		{
			_importSettings.ProjectSettings = _projectSettings;
		}

		private void UpdateExportPathState()
		{
			_exportPathTextBox.Enabled = _exportInvalidCheckBox.Enabled && _exportInvalidCheckBox.Checked;
			_browseButton.Enabled = _exportPathTextBox.Enabled;
		}

		private void BrowseButton_Click(object sender, EventArgs e)
		{
			using (var dialog = new SaveFileDialog { Filter = StringResources.TranslationMemoryImportWizard_GeneralOptionsPage_ExportFilter, FileName = _exportPathTextBox.Text })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					_exportPathTextBox.Text = dialog.FileName;
				}
			}
		}

		private static ComboBox AddComboBox(TableLayoutPanel layout, string label, params object[] values)
		{
			var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
			comboBox.Items.AddRange(values);
			layout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, layout.RowCount);
			layout.Controls.Add(comboBox, 1, layout.RowCount);
			layout.SetColumnSpan(comboBox, 2);
			layout.RowCount++;
			return comboBox;
		}

		private static CheckBox AddCheckBox(TableLayoutPanel layout, string text)
		{
			var checkBox = new CheckBox { Text = text, AutoSize = true };
			layout.Controls.Add(checkBox, 0, layout.RowCount);
			layout.SetColumnSpan(checkBox, 3);
			layout.RowCount++;
			return checkBox;
		}
	}
}
