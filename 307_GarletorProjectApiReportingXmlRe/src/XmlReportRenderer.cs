using System.Reflection;
using System.Text;

namespace Garletor.ProjectApi.Reporting.XmlReporting
{
    /// <summary>
    /// Gives a report as its XML, unchanged; the report definition is not used.
    /// </summary>
    public class XmlReportRenderer : IXmlReportRenderer
    {
        /// <summary>
        /// The XML format, whose name the report list looks for ("XML").
        /// </summary>
        public static readonly ReportFormat XMLFORMAT = new ReportFormat
        {
            Name = "XML",
            DisplayName = "XML",
            FileFilter = "XML Files (*.xml)|*.xml",
            DefaultFileExtension = ".xml"
        };

        public ReportFormat[] ReportFormats
        {
            get { return new[] { XMLFORMAT }; }
        }

        /// <summary>
        /// The report XML as UTF-8 bytes.
        /// </summary>
        public byte[] RenderReport(string xml, ReportDefinition reportDefinition, ReportFormat format, Assembly automaticTaskAssembly)
        {
            return Encoding.UTF8.GetBytes(xml ?? string.Empty);
        }

        /// <summary>
        /// As the four-argument form; no resources are needed.
        /// </summary>
        public byte[] RenderReport(string xml, ReportDefinition reportDefinition, ReportFormat format)
        {
            return RenderReport(xml, reportDefinition, format, null);
        }
    }
}
