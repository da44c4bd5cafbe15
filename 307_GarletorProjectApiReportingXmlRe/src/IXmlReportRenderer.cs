/*
 * Contract for turning report XML into bytes in a format the renderer lists.
 */
using System.Reflection;
using System.Xml.XPath;

namespace Garletor.ProjectApi.Reporting.XmlReporting
{
    public interface IXmlReportRenderer
    {
        ReportFormat[] ReportFormats { get; }
        /// <summary>
        /// The rendering engine passes a null reportDefinition when the task instance has no
        /// template.
        /// </summary>
        byte[] RenderReport(string xml, ReportDefinition reportDefinition, ReportFormat format, Assembly automaticTaskAssembly);
    }
}
