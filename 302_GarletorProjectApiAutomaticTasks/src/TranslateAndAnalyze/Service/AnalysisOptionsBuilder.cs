/*
 * Turns a project's analysis bands and analysis task settings into an AnalysisOptions object.
 * Build copies each band's minimum and maximum match values into a FuzzyBand, then adds three file
 * analysis flags read from the project's settings group.
 */
using System.Linq;
using Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Service
{
	internal class AnalysisOptionsBuilder
	{
		private readonly IProject project;

		public AnalysisOptionsBuilder(IProject project)
		{
			this.project = project;
		}

		public AnalysisOptions Build()
		{
			// If AnalysisBands is null, the null-conditional chain leaves FuzzyBands null instead
			// of making an empty array.
			var result = new AnalysisOptions
			{
				FuzzyBands = project?.AnalysisBands?
					.Select(b => new FuzzyBand
					{
						MaximumMatchValue = b.MaximumMatchValue,
						MinimumMatchValue = b.MinimumMatchValue
					}).ToArray()
			};
			result.AnalysisSettings = GetFileAnalysisSettings();
			return result;
		}

		private FileAnalysisSettings GetFileAnalysisSettings()
		{
			var analysisSettings = project.Settings.GetSettingsGroup<AnalysisTaskSettings>();
			return new FileAnalysisSettings
			{
				ReportCrossFileRepetitions = analysisSettings.ReportCrossFileRepetitions.Value,
				ReportLockedSegmentsSeparately = analysisSettings.ReportLockedSegmentsSeparately.Value,
				ExcludeLockedSegments = analysisSettings.ExcludeLockedSegments.Value
			};
		}
	}
}
