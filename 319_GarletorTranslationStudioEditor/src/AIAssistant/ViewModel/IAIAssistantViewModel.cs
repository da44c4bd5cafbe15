/*
 * Holds the AI Assistant's companion view models, the one that is selected, and a flag for when
 * none is available.
 */
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.Editor.AIAssistant.ViewModel
{
    public interface IAIAssistantViewModel 
	{
		ObservableCollection<IAICompanionViewModel> CompanionsViewModels { get; set; }

		IAICompanionViewModel SelectedViewModel { get; set; }

		bool NoCompanionAvailable { get; set; }
    }
}
