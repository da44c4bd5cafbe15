namespace Garletor.Community.Studio.Project.Automation.Service.Models.Analyse
{
	/// <summary>
	/// The analysis of a project by unit (words, characters, segments, lines), one value per language pair and a
	/// total; the analyses run in the last hour and the saved project's path.
	/// </summary>
	public class AnalysisResult
	{
		public AnalysisCountType Word { get; set; } = new AnalysisCountType();
		public AnalysisCountType Character { get; set; } = new AnalysisCountType();
		public AnalysisCountType Segment { get; set; } = new AnalysisCountType();
		public LineAnalysis Line { get; set; } = new LineAnalysis();
		public long AnalyseCount { get; set; }
		public string ProjectLocalPath { get; set; }
	}
}
