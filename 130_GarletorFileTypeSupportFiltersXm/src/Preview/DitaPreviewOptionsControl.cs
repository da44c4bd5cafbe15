/*
 * Lets the user choose between the built-in preview transform and a custom batch file, storing the
 * choice in the PreviewSettings held by the control. Assigning Settings stores the object and
 * calls UpdateUI, which checks a radio button and so can raise the CheckedChanged handler that
 * resets settings or enables the path controls. Settings must be set before any of these runs,
 * since each reads _settings directly.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using System.Windows.Forms.Design;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using System.IO;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.Preview;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.WinUI.Preview
{
	public partial class DitaPreviewOptionsControl : UserControl, IFileTypeSettingsAware<PreviewSettings>
	{
		private PreviewSettings _settings;

		public DitaPreviewOptionsControl()
		{
			InitializeComponent();
		}

		public void UpdateUI()
		{
			// Only a file name ending in ".bat" counts as a custom build; a null transform or file
			// name shows the built-in option. The match ignores case, so "run.BAT" also counts as a
			// custom build.
			if (_settings.BaseTransform?.Filename?.EndsWith(".bat", System.StringComparison.OrdinalIgnoreCase) == true)
			{
				_ditaToolkitRadioButton.Checked = true;
				_baseTransformTextBox.Text = _settings.BaseTransform.Filename;
			}
			else
			{
				_useBuiltInRadioButton.Checked = true;
			}
		}

		private void _selectTransformButton_Click(object sender, System.EventArgs e)
		{
			this._selectFilesDialog.Multiselect = false;
			this._selectFilesDialog.Filter = StringResources.PreviewOptionsControl_DitaTransformFileTypes;

			if (DialogResult.OK == _selectFilesDialog.ShowDialog())
			{
				if (string.IsNullOrEmpty(_selectFilesDialog.FileName))
				{
					return;
				}
				// A missing file is ignored, leaving settings and text box unchanged.
				if (!File.Exists(_selectFilesDialog.FileName))
				{
					return;
				}
				
				DependencyFile dependencyFile = new DependencyFile { Filename = _selectFilesDialog.FileName, FileType = "batch" };
				_settings.BaseTransform = dependencyFile;
				// The base directory follows the batch file: C:\tools\build.bat gives C:\tools.
				_settings.BaseDirectory =  Path.GetDirectoryName(dependencyFile.Filename);
				this._baseTransformTextBox.Text = dependencyFile.Filename;
			}
		}

		private void RadioButtonCheckedChanged(object sender, System.EventArgs e)
		{
			if (_useBuiltInRadioButton.Checked)
			{
				// Picking the built-in option drops any chosen batch file by restoring default
				// settings.
				_settings.ResetToDefaults();
				_baseTransformTextBox.Enabled = false;
				_baseTransformTextBox.Text = "";
				_selectTransformButton.Enabled = false;
			}
			else
			{
				_baseTransformTextBox.Enabled = true;
				_selectTransformButton.Enabled = true;
			}
		}

		public PreviewSettings Settings
		{
			get => _settings;
			set
			{
				_settings = value;
				UpdateUI();
			}
		}
	}
}
