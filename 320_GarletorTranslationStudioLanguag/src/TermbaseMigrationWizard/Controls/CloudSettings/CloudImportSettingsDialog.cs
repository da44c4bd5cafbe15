/*
 * Shows the settings window modally, bound to the given view model, and returns its dialog result.
 */
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudSettings.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudSettings.Views;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudSettings
{
	/// <summary>
	/// Opens a cloud termbase's settings in the settings window.
	/// </summary>
	public class CloudImportSettingsDialog : ICloudImportSettingsDialog
	{
		/// <summary>
		/// The view model edits copies, so closing the window without Save leaves the row as it
		/// was.
		/// </summary>
		public bool? ShowDialog(CloudTermbasesImportSettingsViewModel selectedViewModel)
		{
			return new CloudTermbasesImportSettingsView { DataContext = selectedViewModel }.ShowDialog();
		}
	}
}
