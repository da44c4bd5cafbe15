using Garletor.ProjectApi;
using Garletor.Community.Studio.Project.Automation.Service.Infrastructure;
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Analyse
{
	///<summary>
	/// Service for analyzing word percentage statistics
	///</summary>
	public class WordPercentageAnalysisStatisticService : WordAnalysisStatisticService
	{
		/// <summary>
		/// Add word analysis value in word percentage category
		/// </summary>
		protected override void AddAnalysisValue(AnalysisResult analysisResult, AnalysisValue analysisValue)
		{
			analysisResult.Word.Percentage.Add(analysisValue);
		}

		/// <summary>
		/// Format word percentage
		/// </summary>
		/// <returns>value with percentage</returns>
		protected override string FormatValue(ICountData countData, ICountData total, ValueStatus analysisStatus)
		{
			var analysisStatusSymbol = analysisStatus == ValueStatus.CrossFile ? "*" : string.Empty;
			var fileValue = GetValue(countData);
			int? totalValue = total?.Words;
			return AnalysisHelper.GetPercentage(fileValue, analysisStatusSymbol, totalValue);
		}
	}
}
