using System.Collections.Generic;

namespace Garletor.Community.Studio.Project.Automation.Service.Models
{
	/// <summary>
	/// Stored settings; the list and display defaults keep new instances usable.
	/// </summary>
	public class Settings
	{
		public ProjectTemplateInfo ProjectTemplate { get; set; }
		public int LineCount { get; set; }
		public bool ExcludeSpaces { get; set; }
		public bool IsAdvanced { get; set; }
		public long AnalyseCount { get; set; }
		public List<TranslationMemoryInfo> TranslationMemories { get; set; } = new List<TranslationMemoryInfo>();
		/// <summary>
		/// Defaults are enum names, so they must match enum member names when parsed.
		/// </summary>
		public string SelectedDisplayOption { get; set; } = DisplayType.Number.ToString();
		public string SelectedUnitsOption { get; set; } = UnitType.Word.ToString();
	}
}
