using Garletor.ProjectApi;
using Garletor.Community.Studio.Project.Automation.Service.Infrastructure;
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Analyse
{
	///<summary>
	/// Service for analyzing segment percentage statistics
	///</summary>
	public class SegmentPercentageAnalysisStatisticService : SegmentAnalysisStatisticService
	{
		/// <summary>
		/// Add segment analysis value in Segment percentage category
		/// </summary>
		protected override void AddAnalysisValue(AnalysisResult analysisResult, AnalysisValue analysisValue)
		{
			analysisResult.Segment.Percentage.Add(analysisValue);
		}

		/// <summary>
		/// Format segment percentage
		/// </summary>
		/// <returns>value with percentage</returns>
		protected override string FormatValue(ICountData countData, ICountData total, ValueStatus analysisStatus)
		{
			var analysisStatusSymbol = analysisStatus == ValueStatus.CrossFile ? "*" : string.Empty;
			var fileValue = GetValue(countData);
			int? totalValue = total?.Segments;
			return AnalysisHelper.GetPercentage(fileValue, analysisStatusSymbol, totalValue);
		}
	}
}
