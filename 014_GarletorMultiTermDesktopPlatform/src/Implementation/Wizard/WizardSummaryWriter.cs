/*
 * Builds a wizard summary as an HTML document in memory: a StringWriter appends to a
 * StringBuilder, and SummaryText returns everything written so far. Callers begin with
 * WriteStartSummary, which writes the head and a style sheet read from an embedded assembly
 * resource, then write headings, paragraphs, lists and tables, and end with WriteEndSummary.
 */
using System.IO;
using System.Reflection;
using System.Text;
using Garletor.MultiTerm.Desktop.Platform.Wizard;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Wizard
{
    internal class WizardSummaryWriter : IWizardSummaryWriter
    {
        private StringBuilder _sb;
        private StringWriter _writer;

        public WizardSummaryWriter()
        {
            _sb = new StringBuilder();
            _writer = new StringWriter(_sb);
        }

        #region IWizardSummaryWriter Members

        public void WriteHeading(string text)
        {
            WriteElementString("H2", text);
        }

        public void WriteParagraph(string text)
        {
            WriteElementString("P", text);
        }

        /// <summary>
        /// Start and end calls for lists and tables must be paired by the caller; nothing here
        /// tracks nesting.
        /// </summary>
        public void WriteBulletedListStart()
        {
            _writer.WriteLine("<UL class=InfoList>");
        }

        public void WriteBulletedListItem(string text)
        {
            WriteElementString("LI", text);
        }

        public void WriteBulletedListEnd()
        {
            _writer.WriteLine("</UL>");
        }

        public void WriterTableStart()
        {
            _writer.WriteLine("<TABLE class=InfoList>");
            _writer.WriteLine("<TBODY>");
        }

        public void WriteTableRow(string label, string text)
        {
            _writer.WriteLine("<TR>");
            _writer.WriteLine(string.Format("<TD class=InfoItem>{0}</TD>", label));
            _writer.WriteLine(string.Format("<TD class=InfoData>{0}</TD>", text));
            _writer.WriteLine("</TR>");
        }

        public void WriterTableEnd()
        {
            _writer.WriteLine("</TBODY>");
            _writer.WriteLine("</TABLE>");
        }

        public void WriteStartSummary()
        {
            _writer.WriteLine("<HTML>");
            _writer.WriteLine("<HEAD>");
            _writer.WriteLine("<TITLE>Wizard Summary</TITLE>");
            _writer.WriteLine("<STYLE type=\"text/css\">");
            WriteStyleSheet();
            _writer.WriteLine("</STYLE>");
            _writer.WriteLine("</HEAD>");
            _writer.WriteLine("<BODY>");
        }

        /// <summary>
        /// Closing the writer makes any later write throw ObjectDisposedException, so this must be
        /// the last call; SummaryText still works afterwards because the StringBuilder keeps its
        /// contents.
        /// </summary>
        public void WriteEndSummary()
        {
            _writer.WriteLine("</BODY>");
            _writer.WriteLine("</HTML>");
            _writer.Close();
        }

        public string SummaryText
        {
            get { return _sb.ToString(); }
        }

        #endregion

        private void WriteStyleSheet()
        {
            // The name must match the embedded resource exactly; when it is not found the stream
            // is null and the StreamReader constructor throws ArgumentNullException.
            using (Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Garletor.MultiTerm.Desktop.Platform.Implementation.Wizard.summary.css"))
            {
                using (StreamReader reader = new StreamReader(resourceStream))
                {
                    string css = reader.ReadToEnd();
                    _writer.WriteLine(css);
                }
            }
        }

        private void WriteElementString(string element, string text)
        {
            // Example: element P with text Done produces <P>Done</P> followed by a line break.
            _writer.WriteLine(string.Format("<{0}>{1}</{0}>", element, text));
        }
    }
}
