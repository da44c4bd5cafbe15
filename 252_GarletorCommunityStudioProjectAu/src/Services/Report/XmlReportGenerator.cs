/*
 * For the Xml report type, renders each matching analysis report into an .xml file with
 * XmlReportRenderer. Each read of Renderer builds a new renderer.
 */
using Garletor.Community.Studio.Project.Automation.Service.Models;
using Garletor.ProjectApi.Reporting.XmlReporting;

namespace Garletor.Community.Studio.Project.Automation.Service.Services.Report
{
    public class XmlReportGenerator : AbstractStudioReportGeneratorService
    {
		protected override IXmlReportRenderer Renderer => new XmlReportRenderer();
		public override string Extension => "xml";

		public override bool IsReportTypeSupported(ReportType reportType)
		{
			return reportType == ReportType.Xml;
		}
	}
}
