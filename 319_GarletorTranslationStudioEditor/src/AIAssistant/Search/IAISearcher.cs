using Garletor.TranslationResourcesApi.AICompanion;
using Garletor.TranslationResourcesApi.AICompanion.Models;
using Garletor.TranslationStudio.Editor.AIAssistant.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.Editor.AIAssistant.Search
{
	public interface IAISearcher
	{
		/// <summary>
		/// Searches for a translation using the provided prompt and settings.
		/// </summary>
		/// <param name="prompt">The prompt to use for searching.</param>
		/// <param name="connection">Provider connection.</param>
		/// <param name="provider">The provider instance.</param>
		/// <returns>A task representing the asynchronous operation. Wrapping a list of SearchResults.</returns>
		Task<List<SearchResult>> SearchActiveSegmentAsync(Prompt prompt, Connection connection, IAICompanion provider, SearchTriggerSource triggerSource);
	}
}
