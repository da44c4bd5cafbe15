/*
 * Empty view model that adds nothing to what ViewModelBase provides.
 */
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels
{
	public class CreateFileBasedTranslationMemoryLRTCViewModel : ViewModelBase
	{
	}
}
