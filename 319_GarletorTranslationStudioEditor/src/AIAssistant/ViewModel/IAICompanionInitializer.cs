namespace Garletor.TranslationStudio.Editor.AIAssistant.ViewModel
{
	/// <summary>
	/// Handles the initialization of companion view models for the AI Assistant.
	/// </summary>
	public interface IAICompanionInitializer
	{
		/// <summary>
		/// Fills the view model's companion list.
		/// </summary>
		void InitCompanions(IAIAssistantViewModel aiAssistantViewModel);
	}
}
