/*
 * Builds an HTML summary page in memory. Every write goes through a StringWriter that wraps a
 * StringBuilder, and SummaryText reads that builder. Callers start with WriteStartSummary, which
 * writes the head with the embedded stylesheet and opens the body. Headings, paragraphs, lists and
 * tables follow, with each start call matched by its end call. WriteEndSummary closes the body and
 * html tags and then closes the writer.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace Garletor.Desktop.Platform.Wizard
{
    internal class WizardSummaryWriter : IWizardSummaryWriter
    {
        private StringBuilder _sb;
        /// <summary>
        /// The writer wraps _sb, so all output ends up in _sb.
        /// </summary>
        private StringWriter _writer;

        public WizardSummaryWriter()
        {
            _sb = new StringBuilder();
            _writer = new StringWriter(_sb);
        }

        public void WriteHeading(string text)
        {
            WriteElementString(@"H2", text);
        }

        public void WriteParagraph(string text)
        {
            WriteElementString(@"P", text);
        }

        public void WriteBulletedListStart()
        {
            _writer.WriteLine(@"<UL class=InfoList>");
        }

        public void WriteBulletedListItem(string text)
        {
            WriteElementString(@"LI", text);
        }

        public void WriteBulletedListEnd()
        {
            _writer.WriteLine(@"</UL>");
        }

        public void WriterTableStart()
        {
            _writer.WriteLine(@"<TABLE class=InfoList>");
            _writer.WriteLine(@"<TBODY>");
        }

        public void WriteTableRow(string label, string text)
        {
            _writer.WriteLine(@"<TR>");
            // The label and value cells use the InfoItem and InfoData classes, which the inlined
            // stylesheet is expected to define.
            _writer.WriteLine(string.Format(CultureInfo.InvariantCulture, @"<TD class=InfoItem>{0}</TD>", label));
            _writer.WriteLine(string.Format(CultureInfo.InvariantCulture, @"<TD class=InfoData>{0}</TD>", text));
            _writer.WriteLine(@"</TR>");
        }

        public void WriterTableEnd()
        {
            _writer.WriteLine(@"</TBODY>");
            _writer.WriteLine(@"</TABLE>");
        }

        public void WriteStartSummary()
        {
            _writer.WriteLine(@"<HTML>");
            _writer.WriteLine(@"<HEAD>");
            _writer.WriteLine(@"<TITLE>Wizard Summary</TITLE>");
            _writer.WriteLine(@"<STYLE type=""text/css"">");
            WriteStyleSheet();
            _writer.WriteLine(@"</STYLE>");
            _writer.WriteLine(@"</HEAD>");
            _writer.WriteLine(@"<BODY>");
        }

        public void WriteEndSummary()
        {
            _writer.WriteLine(@"</BODY>");
            _writer.WriteLine(@"</HTML>");
            // After Close, any further write on the writer throws ObjectDisposedException.
            // SummaryText still works, because it reads the StringBuilder, not the writer.
            _writer.Close();
        }

        public string SummaryText
        {
            get
            {
                return _sb.ToString();
            }
        }

        [ExcludeFromCodeCoverage]
        private void WriteStyleSheet()
        {
            // The stylesheet is an embedded resource whose contents are copied into the STYLE
            // element. If the resource is missing, the stream is null and the StreamReader
            // constructor throws ArgumentNullException.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(@"Garletor.Desktop.Platform.Wizard.summary.css"))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    string css = reader.ReadToEnd();
                    _writer.WriteLine(css);
                }
            }
        }

        private void WriteElementString(string element, string text)
        {
            // The element name fills both the opening and the closing tag. For example, ("H2",
            // "Setup") writes "<H2>Setup</H2>" on its own line.
            _writer.WriteLine(string.Format(CultureInfo.InvariantCulture, @"<{0}>{1}</{0}>", element, text));
        }
    }
}
