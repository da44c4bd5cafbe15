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
		/// Defaults name the result's count list (Number, not Percentage) and the unit (an enum name).
		/// </summary>
		public string SelectedDisplayOption { get; set; } = nameof(Analyse.AnalysisCountType.Number);
		public string SelectedUnitsOption { get; set; } = UnitType.Word.ToString();
	}
}
