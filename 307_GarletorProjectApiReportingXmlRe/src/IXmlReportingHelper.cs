/*
 * Support operations for XML reports: picking temp files with an extension, packaging HTML as MHT
 * and transforming XML with a report definition.
 */
using System.Text;
using System.Xml.XPath;

namespace Garletor.ProjectApi.Reporting.XmlReporting
{
    public interface IXmlReportingHelper
    {
        string GetTempFile(string extension);
        /// <summary>
        /// The encoding says how the raw HTML bytes are to be read.
        /// </summary>
        byte[] ConvertToMht(byte[] html, Encoding htmlEncoding);
        byte[] Transform(string xml, ReportDefinition reportDefinition, bool useExternalResources, System.Reflection.Assembly resourceAssembly);
    }
}
