using System.Reflection;

namespace Garletor.ProjectApi.Reporting.XmlReporting
{
    /// <summary>
    /// Renders a report as an HTML page: the report XML transformed by the definition's XSL
    /// stylesheet, whose resources (strings, images) come from the task's assembly.
    /// </summary>
    public class HtmlReportRenderer : IXmlReportRenderer
    {
        /// <summary>
        /// The HTML format, whose name the report list looks for ("HTML").
        /// </summary>
        public static readonly ReportFormat HTMLFORMAT = new ReportFormat
        {
            Name = "HTML",
            DisplayName = "HTML",
            FileFilter = "HTML Files (*.html;*.htm)|*.html;*.htm",
            DefaultFileExtension = ".html"
        };

        public ReportFormat[] ReportFormats
        {
            get { return new[] { HTMLFORMAT }; }
        }

        /// <summary>
        /// The page, with its images embedded rather than linked (the stylesheet's
        /// UseExternalResources is false), so the file stands alone.
        /// </summary>
        public byte[] RenderReport(string xml, ReportDefinition reportDefinition, ReportFormat format, Assembly automaticTaskAssembly)
        {
            Helper.CheckDefinition(reportDefinition);
            return Helper.Transform(xml, reportDefinition, false, automaticTaskAssembly ?? typeof(Helper).Assembly);
        }

        /// <summary>
        /// As the four-argument form, with resources from this assembly.
        /// </summary>
        public byte[] RenderReport(string xml, ReportDefinition reportDefinition, ReportFormat format)
        {
            return RenderReport(xml, reportDefinition, format, null);
        }
    }
}
