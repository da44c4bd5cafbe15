/*
 * Base class for generators whose output is a flat table. It builds the analysis result for the
 * project, picks the list for the requested unit and display type, and turns that list into a
 * DataTable. The subclass's GenerateReportData then writes the table out. Column order is set
 * here, so every table-based report uses the same order.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.Community.Studio.Project.Automation.Service.Models.Analyse;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Report
{
	public abstract class AbstractTableReportGenerator : AbstractReportGeneratorService
	{
		private IAnalysisResultService analysisResultService;

		public abstract IList<string> GenerateReportData(string reportFolderPath, DataTable dataTable);

		public AbstractTableReportGenerator(IAnalysisResultService analysisResultService)
		{
			this.analysisResultService = analysisResultService;
		}

		/// <summary>
		/// An unhandled unit or display type leaves the list null. A null or empty list returns an
		/// empty path list without calling GenerateReportData, so no file is written.
		/// </summary>
		public override IList<string> GenerateReportInternally(ReportGeneratorData reportData)
		{
			var result = analysisResultService.Build(reportData.Project);
			List<AnalysisValue> analysisValues = null;
			switch (reportData.UnitType)
			{
				case UnitType.Character:
					analysisValues = GetAnalysisValues(reportData.DisplayType, result.Character);
					break;

				case UnitType.Segment:
					analysisValues = GetAnalysisValues(reportData.DisplayType, result.Segment);

					break;
				case UnitType.Word:
					analysisValues = GetAnalysisValues(reportData.DisplayType, result.Word);
					break;
			}

			if (analysisValues == null)
			{
				return new List<string>();
			}

			if (analysisValues.Count == 0)
			{
				return new List<string>();
			}

			var realTable = GetAnalysisTable(analysisValues);
			return GenerateReportData(reportData.ReportFolderPath, realTable);
		}

		/// <summary>
		/// All columns are strings, in this order: LanguagePair, PerfectMatch, ContextMatch,
		/// Repetitions, one column for each fuzzy caption of the first value, NoMatch, and Total.
		/// Each analysis value becomes one row, filled by column name.
		/// </summary>
		private DataTable GetAnalysisTable(List<AnalysisValue> analysisValues)
		{
			var analysisTable = new DataTable();
			analysisTable.Columns.Add("LanguagePair", typeof(string));
			analysisTable.Columns.Add("PerfectMatch", typeof(string));
			analysisTable.Columns.Add("ContextMatch", typeof(string));
			analysisTable.Columns.Add("Repetitions", typeof(string));

			var firstValue = analysisValues.First();
			// Reorders the first value's fuzzy list in place, keeping "100%" first and reversing
			// the bands. For ["100%", A, B, C], the reverse gives [C, B, A, "100%"]. The insert
			// then gives ["100%", C, B, A, "100%"], and the removal gives ["100%", C, B, A].
			firstValue.Fuzzies.Reverse();

			// FormatFuzzies puts at least the "100%" entry into every list it builds, so this
			// index is valid for those values.
			var lastFuzzyValue = firstValue.Fuzzies[firstValue.Fuzzies.Count - 1];
			firstValue.Fuzzies.Insert(0, lastFuzzyValue);
			firstValue.Fuzzies.RemoveAt(firstValue.Fuzzies.Count - 1);

			foreach (var fuzzyValue in firstValue.Fuzzies)
			{
				analysisTable.Columns.Add(fuzzyValue.Caption, typeof(string));
			}

			analysisTable.Columns.Add("NoMatch", typeof(string));
			analysisTable.Columns.Add("Total", typeof(string));

			foreach (var analysisValue in analysisValues)
			{
				var row = analysisTable.NewRow();
				row["LanguagePair"] = analysisValue.LanguagePair;
				row["PerfectMatch"] = analysisValue.PerfectMatch;
				row["Repetitions"] = analysisValue.Repetitions;
				row["ContextMatch"] = analysisValue.ContextMatch;
				// Cells are set by caption, so the fuzzy order of the other values does not
				// matter. However, each caption needs a column created from the first value, or
				// the DataRow indexer throws.
				foreach (var fuzzyValue in analysisValue.Fuzzies)
				{
					row[fuzzyValue.Caption] = fuzzyValue.Value;
				}
				row["NoMatch"] = analysisValue.NoMatch;
				row["Total"] = analysisValue.Total;
				analysisTable.Rows.Add(row);
			}

			return analysisTable;
		}

		private List<AnalysisValue> GetAnalysisValues(DisplayType displayType, AnalysisCountType analysisCountType)
		{
			switch (displayType)
			{
				case DisplayType.Count:
					return analysisCountType.Number;
				case DisplayType.Percentage:
					return analysisCountType.Percentage;
			}

			return null;
		}
	}
}
