using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Microsoft.Extensions.Logging;

namespace Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard
{
	/// <summary>
	/// The alignment wizard's first page: the memory (of those the manager lists) that the aligned pairs go into, and
	/// the folder the alignment files are written to, or only written to when the user generates alignment files
	/// without importing them.
	/// </summary>
	internal class AddCreateTranslationMemoryControl : UserControl, IWizardControl
	{
		private readonly ILogger _logger;
		private readonly LocationBrowser _locationBrowser = new LocationBrowser();
		private readonly ComboBox _translationMemoriesComboBox;
		private readonly CheckBox _generateAlignmentFilesCheckBox;
		private readonly TextBox _alignmentOutputFolderTextBox;

		public AddCreateTranslationMemoryControl(ILogger<AddCreateTranslationMemoryControl> logger)
		{
			_logger = logger;
			_translationMemoriesComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", Width = 400 };
			var translationMemoryManagementService = GlobalServices.Context.GetService<ITranslationMemoryManagementService>();
			foreach (ITranslationMemoryManagementObject translationMemory in translationMemoryManagementService.TranslationMemories.Where(tm => tm.TranslationMemory != null))
			{
				_translationMemoriesComboBox.Items.Add(translationMemory);
			}
			_generateAlignmentFilesCheckBox = new CheckBox { Text = StringResources.AlignmentWizard_GenerateAlignmentFiles, AutoSize = true };
			_alignmentOutputFolderTextBox = new TextBox { Width = 400 };
			var browseButton = new Button { Text = StringResources.TranslationMemoryImportWizard_GeneralOptionsPage_Browse, AutoSize = true };
			browseButton.Click += BrowseButton_Click;
			var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
			layout.Controls.Add(new Label { Text = StringResources.AlignmentWizard_AddCreateTMPage_Description, AutoSize = true });
			layout.Controls.Add(_translationMemoriesComboBox);
			layout.Controls.Add(new Label { Text = StringResources.AlignmentWizard_AlignmentOutputFolder, AutoSize = true });
			layout.Controls.Add(_alignmentOutputFolderTextBox);
			layout.Controls.Add(browseButton);
			layout.Controls.Add(_generateAlignmentFilesCheckBox);
			Controls.Add(layout);
		}

		/// <summary>
		/// The memory chosen; null when none is.
		/// </summary>
		public ITranslationMemory TranslationMemory
		{
			get { return (_translationMemoriesComboBox.SelectedItem as ITranslationMemoryManagementObject)?.TranslationMemory; }
			set
			{
				_translationMemoriesComboBox.SelectedItem = _translationMemoriesComboBox.Items.Cast<ITranslationMemoryManagementObject>()
					.FirstOrDefault(tm => tm.TranslationMemory == value);
			}
		}

		/// <summary>
		/// The folder the alignment files go to; null when the user gave none.
		/// </summary>
		public string AlignmentOutputFolder => string.IsNullOrWhiteSpace(_alignmentOutputFolderTextBox.Text) ? null : _alignmentOutputFolderTextBox.Text.Trim();

		/// <summary>
		/// Whether the alignment files are only generated, not imported into the memory.
		/// </summary>
		public bool GenerateAlignmentFiles => _generateAlignmentFilesCheckBox.Checked;

		/// <summary>
		/// A memory is chosen, and the output folder, which generating alignment files needs, is a valid folder that
		/// exists or could be made; otherwise the user is told what is wrong.
		/// </summary>
		public bool ValidateInput()
		{
			if (TranslationMemory == null)
			{
				GlobalServices.MessageService.ShowError(StringResources.AlignmentWizard_NoTMSelected);
				return false;
			}
			if (!GenerateAlignmentFiles && AlignmentOutputFolder == null)
			{
				return true;
			}
			string errorMessage;
			if (!_locationBrowser.ValidateAlignmentOutputFolder(AlignmentOutputFolder, out errorMessage)
				|| !_locationBrowser.CheckLocationPhysicallyExists(AlignmentOutputFolder, _logger))
			{
				GlobalServices.MessageService.ShowError(string.IsNullOrEmpty(errorMessage) ? StringResources.AlignmentWizard_NoAlignOutputFolder : errorMessage);
				return false;
			}
			return true;
		}

		private void BrowseButton_Click(object sender, EventArgs e)
		{
			string folder;
			if (_locationBrowser.TryChooseNewLocation(out folder))
			{
				_alignmentOutputFolderTextBox.Text = folder;
			}
		}
	}
}
