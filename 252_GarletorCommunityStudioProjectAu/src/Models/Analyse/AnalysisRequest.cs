using System.Collections.Generic;

namespace Garletor.Community.Studio.Project.Automation.Service.Models.Analyse
{
	/// <summary>
	/// The files to analyse (their paths once received) with the settings to analyse them with.
	/// </summary>
	public class AnalysisRequest
	{
		public List<string> Files { get; set; } = new List<string>();
		public ProjectTemplateInfo ProjectTemplate { get; set; }
		public List<TranslationMemoryInfo> TranslationMemories { get; set; } = new List<TranslationMemoryInfo>();
		public bool IsAdvanced { get; set; }
		public bool ExcludeSpaces { get; set; }
	}
}
