/*
 * Carries the outcome and comment chosen when completing tasks.
 */
namespace Garletor.TranslationStudio.LanguageCloud.CompleteTask
{
    public class SelectedOutcome : ISelectedOutcome
	{
		public string Comment { get; set; }
		public string Outcome { get; set; }
	}
}
