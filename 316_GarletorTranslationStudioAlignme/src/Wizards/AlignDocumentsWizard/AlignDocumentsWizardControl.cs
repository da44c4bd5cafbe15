using System;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.TranslationMemoryManager.Controls;

namespace Garletor.TranslationStudio.AlignmentEditor.Wizards.AlignDocumentsWizard
{
	/// <summary>
	/// The align documents wizard's page: the memory the aligned pairs are for (the translation memory manager's memory
	/// picker) and the two documents, each chosen from the folder the last one of its side came from.
	/// </summary>
	internal class AlignDocumentsWizardControl : UserControl, IWizardControl
	{
		private readonly IOpenAlignmentSettings _openSettings;
		private readonly SelectTranslationMemoryControl _translationMemoryControl;
		private readonly TextBox _sourceFileTextBox;
		private readonly TextBox _targetFileTextBox;

		public AlignDocumentsWizardControl(IOpenAlignmentSettings openSettings)
		{
			_openSettings = openSettings;
			_translationMemoryControl = new SelectTranslationMemoryControl { Dock = DockStyle.Top };
			_translationMemoryControl.TranslationMemoryValueChanged += (sender, e) => TranslationMemoryValueChanged?.Invoke(this, EventArgs.Empty);
			_sourceFileTextBox = new TextBox { Width = 500 };
			_targetFileTextBox = new TextBox { Width = 500 };
			var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
			layout.Controls.Add(new Label { Text = StringResources.AlignDocumentsWizardControl_SourceFile, AutoSize = true });
			layout.Controls.Add(_sourceFileTextBox);
			layout.Controls.Add(BrowseButton(_sourceFileTextBox, () => _openSettings.SourceFolder, folder => _openSettings.SourceFolder = folder));
			layout.Controls.Add(new Label { Text = StringResources.AlignDocumentsWizardControl_TargetFile, AutoSize = true });
			layout.Controls.Add(_targetFileTextBox);
			layout.Controls.Add(BrowseButton(_targetFileTextBox, () => _openSettings.TargetFolder, folder => _openSettings.TargetFolder = folder));
			Controls.Add(layout);
			Controls.Add(_translationMemoryControl);
		}

		/// <summary>
		/// Raised when the user picks another memory, or none.
		/// </summary>
		public event EventHandler TranslationMemoryValueChanged;

		/// <summary>
		/// The memory chosen; null when none is.
		/// </summary>
		public ITranslationMemory TranslationMemory
		{
			get { return _translationMemoryControl.TranslationMemory; }
			set { _translationMemoryControl.SetTranslationMemory(value); }
		}

		/// <summary>
		/// The document to align (the source side).
		/// </summary>
		public string SourceFilePath
		{
			get { return _sourceFileTextBox.Text.Trim(); }
			set { _sourceFileTextBox.Text = value; }
		}

		/// <summary>
		/// Its translation (the target side).
		/// </summary>
		public string TargetFilePath
		{
			get { return _targetFileTextBox.Text.Trim(); }
			set { _targetFileTextBox.Text = value; }
		}

		/// <summary>
		/// A memory is chosen and both documents are given and exist; otherwise the user is told what is missing.
		/// </summary>
		public bool ValidateInput()
		{
			string error = null;
			if (TranslationMemory == null)
			{
				error = StringResources.AlignDocumentsWizardControl_NoTMSelected;
			}
			else if (string.IsNullOrEmpty(SourceFilePath))
			{
				error = StringResources.AlignDocumentsWizardControl_NoSourceFileSelected;
			}
			else if (!File.Exists(SourceFilePath))
			{
				error = StringResources.AlignDocumentsWizardControl_SourceFileInvalid;
			}
			else if (string.IsNullOrEmpty(TargetFilePath))
			{
				error = StringResources.AlignDocumentsWizardControl_NoTargetFileSelected;
			}
			else if (!File.Exists(TargetFilePath))
			{
				error = StringResources.AlignDocumentsWizardControl_TargetFileInvalid;
			}
			if (error != null)
			{
				GlobalServices.MessageService.ShowError(error);
				return false;
			}
			return true;
		}

		private Button BrowseButton(TextBox fileTextBox, Func<string> folder, Action<string> setFolder)
		{
			var button = new Button { Text = StringResources.AlignDocumentsWizardControl_Browse, AutoSize = true };
			button.Click += (sender, e) =>
			{
				using (var dialog = new OpenFileDialog { InitialDirectory = folder() })
				{
					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						fileTextBox.Text = dialog.FileName;
						setFolder(Path.GetDirectoryName(dialog.FileName));
					}
				}
			};
			return button;
		}
	}
}
