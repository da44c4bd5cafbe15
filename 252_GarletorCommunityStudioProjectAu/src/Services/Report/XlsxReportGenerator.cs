/*
 * For the Xlsx report type, renders each matching analysis report with MhtReportRenderer into a
 * file with the mht extension. Each read of Renderer builds a new renderer.
 */
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.ProjectApi.Reporting.XmlReporting;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Report
{
	public class XlsxReportGenerator : AbstractStudioReportGeneratorService
	{
		protected override IXmlReportRenderer Renderer => new MhtReportRenderer();
		public override string Extension => "mht";
		public override bool IsReportTypeSupported(ReportType reportType)
		{
			return reportType == ReportType.Xlsx;
		}
	}
}
