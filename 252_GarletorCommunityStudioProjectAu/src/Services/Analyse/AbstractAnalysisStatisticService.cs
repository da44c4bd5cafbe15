/*
 * Turns one language pair's analysis statistics into an AnalysisValue of formatted strings and
 * adds it to a list in the AnalysisResult. Subclasses supply three steps: GetValue picks which
 * count to read, FormatValue formats a count against the total and status, and AddAnalysisValue
 * decides which list gets the finished value. AddAnalysisStatistic formats every field first and
 * calls AddAnalysisValue once at the end.
 */
using System;
using System.Collections.Generic;
using Garletor.Community.Studio.Project.Automation.Service.Infrastructure;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;
using Garletor.ProjectApi;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Analyse
{
	public abstract class AbstractAnalysisStatisticService : IAnalysisStatisticService
	{
		protected abstract void AddAnalysisValue(AnalysisResult analysisResult, AnalysisValue analysisValue);
		protected abstract int GetValue(ICountData data);
		protected abstract string FormatValue(ICountData countData, ICountData total, ValueStatus analysisStatus);
		/// <summary>
		/// The first element of parameters must be the LanguagePair, and any further parameters are
		/// ignored. A null array throws ArgumentNullException and an empty one throws
		/// ArgumentException. Any other type in the first slot fails the cast with
		/// InvalidCastException.
		/// </summary>
		public void AddAnalysisStatistic(AnalysisResult result, IAnalysisStatistics analysisStatistics, params object[] parameters)
		{
			if (parameters == null)
			{
				throw new ArgumentNullException();
			}

			if (parameters.Length == 0)
			{
				throw new ArgumentException("Expected languageName");
			}

			var languagePair = (LanguagePair)parameters[0];
			// Every field is formatted against the same total and status, and Total is passed as
			// both the count and the total.
			var analysisValue = new AnalysisValue
			{
				LanguagePair = languagePair,
				ContextMatch = FormatValue(
					analysisStatistics.InContextExact,
					analysisStatistics.Total,
					analysisStatistics.AnalysisStatus),
				PerfectMatch = FormatValue(
					analysisStatistics.Perfect,
					analysisStatistics.Total,
					analysisStatistics.AnalysisStatus),
				Repetitions = FormatValue(
					analysisStatistics.Repetitions,
					analysisStatistics.Total,
					analysisStatistics.AnalysisStatus),
				NoMatch = FormatValue(
					analysisStatistics.New,
					analysisStatistics.Total,
					analysisStatistics.AnalysisStatus),
				Total = FormatValue(
					analysisStatistics.Total,
					analysisStatistics.Total,
					analysisStatistics.AnalysisStatus),
				Fuzzies = FormatFuzzies(analysisStatistics)
			};

			AddAnalysisValue(result, analysisValue);
		}

		/// <summary>
		/// Puts a "100%" entry built from the Exact count first. Then it adds one entry for each
		/// band of analysisStatistics.Fuzzy, in the order that collection enumerates, captioned
		/// with Band.ToString(). The table report depends on this order when it rearranges the
		/// columns.
		/// </summary>
		private List<AnalysisFuzzyValue> FormatFuzzies(IAnalysisStatistics analysisStatistics)
		{
			var fuzzies = new List<AnalysisFuzzyValue>();

		    fuzzies.Add(new AnalysisFuzzyValue
		    {
		        Caption = "100%",
		        Value = FormatValue(analysisStatistics.Exact, analysisStatistics.Total, analysisStatistics.AnalysisStatus)
            });
            foreach (var countData in analysisStatistics.Fuzzy)
			{
				fuzzies.Add(new AnalysisFuzzyValue
				{
					Caption = countData.Band.ToString(),
					Value = FormatValue(countData, analysisStatistics.Total, analysisStatistics.AnalysisStatus)
				});
			}

			return fuzzies;
		}
	}
}
