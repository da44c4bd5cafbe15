using System.Threading.Tasks;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;

namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion
{
	/// <summary>
	/// An AI companion of a plug-in: it suggests translations for the editor's segment.
	/// </summary>
	public interface IAICompanion
	{
		string Name { get; set; }

		AISettings Settings { get; }

		/// <summary>
		/// May complete with null when there is no result.
		/// </summary>
		Task<AISearchResult> SearchAsync(AISearchParams searchParams);

		/// <summary>
		/// Shows the companion's settings; true when the user confirmed them.
		/// </summary>
		bool DisplaySettingsControl(IWin32Window owner, AISettingsDialogParams dialogParams);
	}
}
