/*
 * Formats a segment count as plain number text in the current UI culture, with a trailing asterisk
 * for cross-file values, and adds it to the result's segment number list; e.g. 42 segments with
 * CrossFile status give "42*".
 */
using Garletor.ProjectApi;
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;
using System.Threading;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Analyse
{
	public class SegmentNumberAnalysisStatisticService : SegmentAnalysisStatisticService
	{
		protected override void AddAnalysisValue(AnalysisResult analysisResult, AnalysisValue analysisValue)
		{
			analysisResult.Segment.Number.Add(analysisValue);
		}

		protected override string FormatValue(ICountData countData, ICountData total, ValueStatus analysisStatus)
		{
			var currentCulture = Thread.CurrentThread.CurrentUICulture;
			var analysisStatusSymbol = analysisStatus == ValueStatus.CrossFile ? "*" : string.Empty;
			var value = GetValue(countData);
			return string.Format(currentCulture, "{0}{1}", value, analysisStatusSymbol);
		}
	}
}
