using Garletor.TranslationStudio.Editor.AIAssistant.ViewModel;

namespace Garletor.TranslationStudio.Editor.AIAssistant
{
	/// <summary>
	/// Bridge between the AI Assistant shortcut actions and whichever companion panel is currently active.
	/// </summary>
	public interface IAIShortcutNavigationBridge
	{
		/// <summary>
		/// Must be set to the visible companion before shortcut navigation has anything to act on.
		/// </summary>
		IAICompanionViewModel ActiveCompanion { get; set; }

		void SelectNext();

		void SelectPrevious();

		void ApplySelectedTranslation();
	}
}
