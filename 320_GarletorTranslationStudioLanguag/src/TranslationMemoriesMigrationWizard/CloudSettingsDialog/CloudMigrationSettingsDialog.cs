using Garletor.TranslationStudio.Common.TranslationMemory.Controls.Options;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudSettingsDialog.View;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudSettingsDialog.ViewModels;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudSettingsDialog
{
	/// <summary>
	/// Opens the import settings of one cloud memory of the cloud page (its description, copyright, recognizers, word
	/// count flags and update mode) in the settings window; the row keeps what the window saves.
	/// </summary>
	public class CloudMigrationSettingsDialog : ICloudMigrationSettingsDialog
	{
		public bool? ShowDialog(CloudTranslationMemoryGridViewModel selectedOutputTm)
		{
			var viewModel = new CloudMigrationSettingsViewModel(selectedOutputTm,
				new RecognizersSelectorViewModel(selectedOutputTm.ImportSettings.Recognizers),
				new WordCountFlagsSelectorViewModel(selectedOutputTm.ImportSettings.WordCountFlags));
			var view = new CloudMigrationSettingsView { DataContext = viewModel };
			return view.ShowDialog();
		}
	}
}
