/*
 * Pairs a language pair with its line total as formatted text.
 */
namespace Garletor.Community.Studio.Project.Automation.Service.Models.Analyse
{
	public class LineAnalysisValue
	{
		public LanguagePair LanguagePair { get; set; }
		public string Total { get; set; }
	}
}
