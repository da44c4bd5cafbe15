using Garletor.Community.Studio.Project.Automation.Service.Infrastructure;
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Analyse
{
	public class CharacterPercentageAnalysisStatisticService : CharacterAnalysisStatisticService
	{
		protected override void AddAnalysisValue(AnalysisResult analysisResult, AnalysisValue analysisValue)
		{
			analysisResult.Character.Percentage.Add(analysisValue);
		}

		/// <summary>
		/// Passes the count, the "*" marker for Repeated status and the total's character count to
		/// AnalysisHelper.GetPercentage. The total is a nullable int, and it is null when totalData
		/// is null.
		/// </summary>
		protected override string FormatValue(ICountData countData, ICountData totalData, ValueStatus analysisStatus)
		{
			string analysisStatusString = analysisStatus == ValueStatus.Repeated ? "*" : string.Empty;
			var count = GetValue(countData);
			var total = totalData?.Characters;
			return AnalysisHelper.GetPercentage(count, analysisStatusString, total);
		}
	}
}
