using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement
{
	/// <summary>
	/// The analysis statistics part's control (of the files view and of the projects view): the analysis of each
	/// target file selected, or of each target language of each project selected, in a table.
	/// </summary>
	internal class AnalysisStatisticsViewPartControl : UserControl, IInternalUIControl
	{
		public AnalysisStatisticsViewPartControl()
		{
			TableControl = new StatisticsTableControl { Name = "AnalysisStatistics" };
			Controls.Add(TableControl);
		}

		public StatisticsTableControl TableControl { get; }

		public ITranslatableFile[] Files
		{
			set => TableControl.ShowAnalysis((value ?? new ITranslatableFile[0])
				.Select(file => new KeyValuePair<string, IAnalysisStatistics>(file.Filename + " (" + file.Language?.IsoAbbreviation + ")", file.AnalysisStatistics)).ToList());
		}

		public IProject[] Projects
		{
			set => TableControl.ShowAnalysis((value ?? new IProject[0]).SelectMany(project => project.TargetLanguages
				.Select(language => new KeyValuePair<string, IAnalysisStatistics>(project.Name + " (" + language.IsoAbbreviation + ")",
					project.GetAnalysisStatistics(project.GetLanguageDirection(language))))).ToList());
		}
	}
}
