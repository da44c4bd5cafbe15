namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model
{
	/// <summary>
	/// The prompt and connection the settings dialog opens with.
	/// </summary>
	public class AISettingsDialogParams
	{
		public Prompt SelectedPrompt { get; set; }

		public Connection SelectedConnection { get; set; }
	}
}
