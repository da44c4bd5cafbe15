/*
 * Empty view model that the import-export panel shows when no action is available.
 */
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.ProviderActions
{
	public class ActionNotAvailableViewModel : ViewModelBase
	{
		public ActionNotAvailableViewModel()
		{
		}
	}
}
