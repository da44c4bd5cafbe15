/*
 * Holds the four string properties attached to each AI assistant telemetry event.
 */
namespace Garletor.TranslationStudio.Editor.AIAssistant.Telemetry
{
	public class AITelemetryData
	{
		public string SourceLanguage { get; set; }
		public string TargetLanguage { get; set; }
		public string PromptName { get; set; }
		public string ConnectionName { get; set; }
	}
}
