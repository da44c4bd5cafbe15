/*
 * Formats character counts as plain numbers and stores each value in the result's Character.Number
 * list.
 */
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;
using System.Globalization;
using System.Threading;
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Analyse
{
	public class CharacterNumberAnalysisStatisticService : CharacterAnalysisStatisticService
	{

		/// <summary>
		/// Shows only the count, formatted with the current UI culture, plus a "*" when the status
		/// is Repeated. For 1234 characters the text is "1234*" with status Repeated and "1234"
		/// otherwise. The total is not shown.
		/// </summary>
		protected override string FormatValue(ICountData countData, ICountData totalData, ValueStatus analysisStatus)
		{
			CultureInfo uiRegional = Thread.CurrentThread.CurrentUICulture;
			var analysisStatusString = analysisStatus == ValueStatus.Repeated
				? "*"
				: string.Empty;
			var count = GetValue(countData);
			return string.Format(uiRegional, "{0}{1}", count, analysisStatusString);
		}
		protected override void AddAnalysisValue(AnalysisResult analysisResult, AnalysisValue analysisValue)
		{
			analysisResult.Character.Number.Add(analysisValue);
		}
	}
}
