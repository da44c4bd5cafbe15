/*
 * Defines what the application expects from an AI companion: a name, its prompt and connection
 * settings, an asynchronous search that returns Core documents, and a settings dialog shown over a
 * WinForms owner.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using Garletor.TranslationResourcesApi.AICompanion.Models;
using AISearchResult = Garletor.TranslationResourcesApi.AICompanion.Models.AISearchResult;
using AISettings = Garletor.TranslationResourcesApi.AICompanion.Models.AISettings;
using AISettingsDialogParams = Garletor.TranslationResourcesApi.AICompanion.Models.AISettingsDialogParams;

namespace Garletor.TranslationResourcesApi.AICompanion
{
	public interface IAICompanion
	{
		string Name { get; }

		AISettings Settings { get; }

		Task<AISearchResult> SearchAsync(AISearchParams searchParams);

		bool DisplaySettingsControl(IWin32Window owner, AISettingsDialogParams dialogParams);
	}
}
