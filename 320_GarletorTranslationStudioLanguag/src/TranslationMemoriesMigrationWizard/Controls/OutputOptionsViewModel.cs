using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Controls
{
	/// <summary>
	/// The output options of the local selection page: how the chosen local memories are grouped into cloud
	/// memories, kept in the wizard's data for the cloud page.
	/// </summary>
	public class OutputOptionsViewModel : ViewModelBase
	{
		private readonly ITranslationMemoryMigrationWizardData _data;

		public OutputOptionsViewModel(ITranslationMemoryMigrationWizardData data)
		{
			_data = data;
		}

		public CloudTmCreationMode CloudTmCreationMode
		{
			get => _data.TranslationMemoryMigration.CloudTmCreationMode;
			set
			{
				_data.TranslationMemoryMigration.CloudTmCreationMode = value;
				RaisePropertyChanged(nameof(CloudTmCreationMode));
			}
		}
	}
}
