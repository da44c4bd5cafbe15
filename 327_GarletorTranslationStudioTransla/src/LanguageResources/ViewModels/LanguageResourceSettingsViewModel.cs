using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
	/// <summary>
	/// The language resource settings window's model: the language resources template (group) the window edits,
	/// which its language resource view shows.
	/// </summary>
	public class LanguageResourceSettingsViewModel : ViewModelBase
	{
		public ILanguageResourcesTemplate LanguageResourceTemplate
		{
			get => Get(() => LanguageResourceTemplate);
			set => Set(() => LanguageResourceTemplate, value);
		}
	}
}
