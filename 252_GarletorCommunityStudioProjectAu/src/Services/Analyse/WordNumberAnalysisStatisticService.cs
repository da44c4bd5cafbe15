/*
 * Formats a word count as number text in the current UI culture, with an asterisk for cross-file
 * values, and adds it to the result's word number list; e.g. 1250 words with CrossFile status give
 * "1250*".
 */
using Garletor.ProjectApi;
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;
using System.Threading;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Analyse
{
	public class WordNumberAnalysisStatisticService : WordAnalysisStatisticService
	{
		protected override void AddAnalysisValue(AnalysisResult analysisResult, AnalysisValue analysisValue)
		{
			analysisResult.Word.Number.Add(analysisValue);
		}

		protected override string FormatValue(ICountData countData, ICountData total, ValueStatus analysisStatus)
		{
			var currentCulture = Thread.CurrentThread.CurrentUICulture;
			var analysisStatusSymbol = analysisStatus == ValueStatus.CrossFile ? "*" : string.Empty;
			var value = GetValue(countData);
			return string.Format(currentCulture , "{0}{1}", value, analysisStatusSymbol);
		}
	}
}
