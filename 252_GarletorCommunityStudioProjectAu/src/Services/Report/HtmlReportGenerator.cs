/*
 * For the Html report type, renders each matching analysis report into an HTML file with
 * HtmlReportRenderer. The Renderer property builds a new renderer each time it is read.
 */
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.ProjectApi.Reporting.XmlReporting;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Report
{
	public class HtmlReportGenerator : AbstractStudioReportGeneratorService
	{
		protected override IXmlReportRenderer Renderer => new HtmlReportRenderer();

		public override string Extension => "html";
		public override bool IsReportTypeSupported(ReportType reportType)
		{
			return reportType == ReportType.Html;
		}
	}
}
