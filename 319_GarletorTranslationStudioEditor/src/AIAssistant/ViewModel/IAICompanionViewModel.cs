/*
 * One AI companion panel: its search results and the selected result, applying or copying the
 * selected translation, refreshing the display settings or the results, and setting the AI
 * provider it uses.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Garletor.TranslationResourcesApi.AICompanion;
using Garletor.TranslationStudio.Editor.AIAssistant.Models;

namespace Garletor.TranslationStudio.Editor.AIAssistant.ViewModel
{
	public interface IAICompanionViewModel
	{
		SearchResult SelectedSearchResult { get; set; }

		ObservableCollection<SearchResult> SearchResults { get; set; }

		void ApplySelectedTranslation();

		ICommand CopyCommand { get; }

		void RefreshDisplaySettings();

		Task RefreshSearchResultsAsync();

		void SetAIProvider(IAICompanion aiProvider);
	}
}
