using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
	/// <summary>
	/// A column of the language resource bundles grid: one type of resource, available while the recognizers it
	/// needs are on.
	/// </summary>
	public class LanguageResourceColumnViewModel : ViewModelBase
	{
		public LanguageResourceColumnViewModel()
		{
			IsAvailable = true;
		}

		public LanguageResourceType ResourceType
		{
			get => Get(() => ResourceType);
			set => Set(() => ResourceType, value);
		}

		public bool IsAvailable
		{
			get => Get(() => IsAvailable);
			set => Set(() => IsAvailable, value);
		}
	}
}
