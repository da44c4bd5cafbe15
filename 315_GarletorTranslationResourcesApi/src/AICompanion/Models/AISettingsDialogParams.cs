/*
 * The prompt and connection selected when a settings dialog is shown.
 */
namespace Garletor.TranslationResourcesApi.AICompanion.Models
{
	public class AISettingsDialogParams
	{
		public Prompt SelectedPrompt { get; set; }
		public Connection SelectedConnection { get; set; }
	}
}
