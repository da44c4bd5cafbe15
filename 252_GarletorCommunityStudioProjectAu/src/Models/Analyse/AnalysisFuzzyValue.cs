/*
 * One fuzzy band's caption paired with its value as text.
 */
namespace Garletor.Community.Studio.Project.Automation.Service.Models.Analyse
{
	public class AnalysisFuzzyValue
	{
		public string Caption { get; set; }
		public string Value { get; set; }
	}
}
