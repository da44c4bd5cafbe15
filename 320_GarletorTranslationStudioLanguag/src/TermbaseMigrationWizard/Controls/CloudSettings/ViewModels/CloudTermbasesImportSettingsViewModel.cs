using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Controls.CloudSettings.ViewModels
{
	/// <summary>
	/// Edits a copy of one cloud termbase's description and copyright; the row takes them only when saved.
	/// </summary>
	public class CloudTermbasesImportSettingsViewModel : ViewModelBase
	{
		private readonly ICloudTermbaseGridViewModel _cloudTermbase;

		public CloudTermbasesImportSettingsViewModel(ICloudTermbaseGridViewModel cloudTermbase)
		{
			_cloudTermbase = cloudTermbase;
			// Copied at construction, so edits do not reach the row until they are saved.
			Description = cloudTermbase.Description;
			Copyright = cloudTermbase.Copyright;
			SaveCommand = new RelayCommand<System.Windows.Window>(Save);
		}

		public ICommand SaveCommand { get; }

		public string Description { get; set; }

		public string Copyright { get; set; }

		public void SaveSettings()
		{
			_cloudTermbase.Description = Description;
			_cloudTermbase.Copyright = Copyright;
		}

		private void Save(System.Windows.Window window)
		{
			SaveSettings();
			// The window arrives as the command parameter. Setting DialogResult to true ends the
			// modal ShowDialog with true.
			window.DialogResult = true;
			window.Close();
		}
	}
}
