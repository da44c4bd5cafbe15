/*
 * Renders a small task report through the XML report renderers, using a stylesheet held as bytes
 * in a ReportDefinition. The first test checks the three formats the configuration lists and the
 * output of each renderer. The second test checks how a renderer fails on an empty stylesheet, a
 * malformed stylesheet, a definition that has only a Uri, and an unknown format name.
 */
using System;
using System.Linq;
using System.Text;
using Garletor.ProjectApi.Reporting;
using Garletor.ProjectApi.Reporting.XmlReporting;
using Xunit;

namespace Garletor.ProjectApi.Tests
{
    /// <summary>
    /// Task reports are XML; the renderers turn them into the formats the report viewer offers, through the
    /// stylesheet of the task's report definition.
    /// </summary>
    public class ReportTests
    {
        const string Report = "<task name=\"Analyze Files\"><file name=\"intro.txt\" words=\"1234\"/></task>";

        /// <summary>
        /// Wraps a template body in an XSLT 1.0 stylesheet that binds the r prefix to
        /// urn:XmlReporting, where FormatNumber and GetResourceString are called. The
        /// exclude-result-prefixes attribute keeps that prefix out of the output.
        /// </summary>
        static ReportDefinition Definition(string body) => new ReportDefinition
        {
            Data = Encoding.UTF8.GetBytes(
                "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" " +
                "xmlns:r=\"urn:XmlReporting\" exclude-result-prefixes=\"r\"><xsl:output method=\"html\"/>" + body + "</xsl:stylesheet>")
        };

        static readonly ReportDefinition Analysis = Definition(
            "<xsl:template match=\"/task\"><html><body><h1><xsl:value-of select=\"@name\"/></h1>" +
            "<p><xsl:value-of select=\"concat(r:FormatNumber(file/@words, 'N0'), ' ', r:GetResourceString('Words'))\"/></p>" +
            "</body></html></xsl:template>");

        [Fact]
        public void AReportIsWrittenAsHtmlAsAWebArchiveAndAsXml()
        {
            var configuration = new XmlReportRendererConfiguration(null);
            Assert.Equal(new[] { "HTML", "MHT", "XML" }, configuration.GetAllReportFormats().Select(f => f.Name).OrderBy(n => n).ToArray());

            var html = Encoding.UTF8.GetString(configuration.GetXmlReportRenderer("html")
                .RenderReport(Report, Analysis, HtmlReportRenderer.HTMLFORMAT, typeof(ReportTests).Assembly));
            Assert.Contains("<h1>Analyze Files</h1>", html);
            // FormatNumber with N0 follows the current culture, so 1234 becomes 1,234 under en-US.
            // The expected text is built the same way, so the test passes under any culture,
            // followed by the resource string Words.
            Assert.Contains((1234).ToString("N0") + " Words", html);

            var mht = Encoding.ASCII.GetString(configuration.GetXmlReportRenderer("MHT")
                .RenderReport(Report, Analysis, MhtReportRenderer.MHTFORMAT, typeof(ReportTests).Assembly));
            Assert.StartsWith("MIME-Version: 1.0", mht);
            // The MHT text is split on blank lines, and the fourth piece is read as the base64
            // body of the HTML part.
            var part = mht.Split(new[] { "\r\n\r\n" }, StringSplitOptions.None)[3];
            Assert.Contains("<h1>Analyze Files</h1>", Encoding.UTF8.GetString(Convert.FromBase64String(part)));

            // The XML renderer returns the report unchanged and needs neither a definition nor an
            // assembly.
            Assert.Equal(Report, Encoding.UTF8.GetString(configuration.GetXmlReportRenderer("XML").RenderReport(Report, null, XmlReportRenderer.XMLFORMAT, null)));
        }

        [Fact]
        public void AReportNeedsAStylesheetHeldInItsDefinitionAndAKnownFormat()
        {
            var html = new HtmlReportRenderer();
            // Assert.Throws requires this exact exception type, not a subclass of it.
            Assert.Throws<ApplicationException>(() => html.RenderReport(Report, new ReportDefinition { Data = new byte[0] }, HtmlReportRenderer.HTMLFORMAT, typeof(ReportTests).Assembly));
            Assert.Throws<ApplicationException>(() => html.RenderReport(Report, new ReportDefinition { Data = Encoding.UTF8.GetBytes("<not xsl") }, HtmlReportRenderer.HTMLFORMAT, typeof(ReportTests).Assembly));
            // A definition with only a Uri and no assembly fails with an exception of exactly the
            // base Exception type.
            Assert.Throws<Exception>(() => html.RenderReport(Report, new ReportDefinition { Uri = "analysis.xsl" }, HtmlReportRenderer.HTMLFORMAT, null));
            Assert.Throws<ArgumentException>(() => new XmlReportRendererConfiguration(null).GetXmlReportRenderer("PDF"));
        }
    }
}
