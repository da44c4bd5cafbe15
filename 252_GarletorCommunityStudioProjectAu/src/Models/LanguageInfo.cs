/*
 * Names a language by its display name and language code.
 */
namespace Garletor.Community.Studio.Project.Automation.Service.Models
{
	public class LanguageInfo
	{
		public string DisplayName { get; set; }
		public string LanguageCode { get; set; }
	}
}
