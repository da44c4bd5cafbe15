/*
 * Lists all report formats and resolves the renderer that handles a given format name.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi.Reporting.XmlReporting
{
    public interface IXmlReportRendererConfiguration
    {
	    IReadOnlyCollection<ReportFormat> GetAllReportFormats();
		/// <summary>
		/// The rendering engine looks this up by ReportFormat.Name.
		/// </summary>
		IXmlReportRenderer GetXmlReportRenderer(string format);
    }
}
