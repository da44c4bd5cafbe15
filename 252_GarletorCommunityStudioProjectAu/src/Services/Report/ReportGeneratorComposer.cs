/*
 * Sends a report request to every generator that accepts its type and joins the returned paths in
 * generator order. If no generator matches, the list is empty.
 */
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;
using System.Collections.Generic;
using Garletor.Community.Studio.Project.Automation.Service.Models;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Report
{
	public class ReportGeneratorComposer : IReportGeneratorService
	{
		private IReportGeneratorService[] nodes;

		public ReportGeneratorComposer(IReportGeneratorService[] nodes)
		{
			this.nodes = nodes;
		}

		public IList<string> GenerateReport(ReportGeneratorData reportData)
		{
			var reportFiles = new List<string>();
			foreach (var node in nodes)
			{
				if (node.IsReportTypeSupported(reportData.Type))
				{
					reportFiles.AddRange(node.GenerateReport(reportData));
				}
			}

			return reportFiles;
		}

		/// <summary>
		/// Accepts every report type, so a composer placed inside another composer is always asked
		/// to generate.
		/// </summary>
		public bool IsReportTypeSupported(ReportType reportType)
		{
			return true;
		}
	}
}
