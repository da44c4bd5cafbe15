/*
 * Writes the analysis table as comma-separated text to generatedReport.csv in the report folder,
 * or to a numbered variant if that name is taken, and returns the path.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using Garletor.Community.Studio.Project.Automation.Service.Models;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Report
{
	public class CsvReportGenerator : AbstractTableReportGenerator
	{
		public CsvReportGenerator(IAnalysisResultService analysisResultService) : base(analysisResultService)
		{
		}
		public override string Extension => "csv";
		public override bool IsReportTypeSupported(ReportType reportType)
		{
			return reportType == ReportType.Csv;
		}

		public override IList<string> GenerateReportData(string reportFolderPath, DataTable dataTable)
		{
			var analyzedFile = new StringBuilder();

			//headers
			for (var i = 0; i < dataTable.Columns.Count; i++)
			{
				// A DataColumn's string form is its name here, so the first line lists the column
				// names. Commas go only between fields, never after the last one.
				analyzedFile.Append(dataTable.Columns[i]);
				if (i < dataTable.Columns.Count - 1)
				{
					analyzedFile.Append(',');
				}
			}
			analyzedFile.AppendLine();

			//items
			foreach (DataRow dr in dataTable.Rows)
			{
				for (var i = 0; i < dataTable.Columns.Count; i++)
				{
					// Each line holds one field per column, in the table's column order, each
					// written as its ToString text.
					analyzedFile.Append(dr[i].ToString());
					if (i < dataTable.Columns.Count - 1)
					{
						analyzedFile.Append(',');
					}
				}
				analyzedFile.AppendLine();
			}

			// No languages are passed, so the file name carries no language pair.
			var reportFilePath = GetReportFilePath(reportFolderPath);
			File.WriteAllText(reportFilePath, analyzedFile.ToString());
			return new List<string> { reportFilePath };
		}
	}
}
