using System;
using System.Reflection;
using System.Text;

namespace Garletor.ProjectApi.Reporting.XmlReporting
{
    /// <summary>
    /// Renders a report as a web archive (MHT): the HTML page of <see cref="HtmlReportRenderer"/>
    /// in a MIME message, which a browser and a spreadsheet program both open as one file. This is
    /// the format the report viewer displays (<see cref="Helper.ReportDisplayFormat"/>).
    /// </summary>
    public class MhtReportRenderer : IXmlReportRenderer
    {
        /// <summary>
        /// The web archive format ("MHT").
        /// </summary>
        public static readonly ReportFormat MHTFORMAT = new ReportFormat
        {
            Name = "MHT",
            DisplayName = "Web Archive (MHT)",
            FileFilter = "Web Archive Files (*.mht)|*.mht",
            DefaultFileExtension = ".mht"
        };

        private const string Boundary = "----=_NextPart_Report";

        public ReportFormat[] ReportFormats
        {
            get { return new[] { MHTFORMAT }; }
        }

        public byte[] RenderReport(string xml, ReportDefinition reportDefinition, ReportFormat format, Assembly automaticTaskAssembly)
        {
            Helper.CheckDefinition(reportDefinition);
            byte[] html = Helper.Transform(xml, reportDefinition, false, automaticTaskAssembly ?? typeof(Helper).Assembly);
            return html == null ? null : ToMht(html);
        }

        /// <summary>
        /// As the four-argument form, with resources from this assembly.
        /// </summary>
        public byte[] RenderReport(string xml, ReportDefinition reportDefinition, ReportFormat format)
        {
            return RenderReport(xml, reportDefinition, format, null);
        }

        /// <summary>
        /// Wraps a UTF-8 HTML page (with or without its byte order mark) as the one part of a
        /// multipart/related message, base64-encoded in lines of 76 characters.
        /// </summary>
        internal static byte[] ToMht(byte[] html)
        {
            int offset = html.Length >= 3 && html[0] == 0xEF && html[1] == 0xBB && html[2] == 0xBF ? 3 : 0;
            StringBuilder mht = new StringBuilder();
            mht.Append("MIME-Version: 1.0\r\n");
            mht.Append("Content-Type: multipart/related; type=\"text/html\"; boundary=\"" + Boundary + "\"\r\n\r\n");
            mht.Append("This is a multi-part message in MIME format.\r\n\r\n");
            mht.Append("--" + Boundary + "\r\n");
            mht.Append("Content-Type: text/html; charset=\"utf-8\"\r\n");
            mht.Append("Content-Transfer-Encoding: base64\r\n");
            mht.Append("Content-Location: file:///report.htm\r\n\r\n");
            mht.Append(Convert.ToBase64String(html, offset, html.Length - offset, Base64FormattingOptions.InsertLineBreaks));
            mht.Append("\r\n\r\n--" + Boundary + "--\r\n");
            return Encoding.ASCII.GetBytes(mht.ToString());
        }
    }
}
