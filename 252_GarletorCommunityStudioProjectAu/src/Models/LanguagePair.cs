/*
 * Source and target languages plus a display label, which ToString returns.
 */
namespace Garletor.Community.Studio.Project.Automation.Service.Models
{
	public class LanguagePair
	{
		public LanguageInfo Source { get; set; }
		public LanguageInfo Target { get; set; }
		public string DisplayName { get; set; }

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
